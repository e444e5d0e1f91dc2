using UnityEngine;

/// <summary>
/// Holds the animation clips and objects for the girl and bear run.
/// </summary>
public class csMainAnimator_BearRun : MonoBehaviour
{
	public AnimationClip animBearPosition;
	public AnimationClip animBearRun;
	public AnimationClip animGirlPosition;
	public AnimationClip animGirlRun;
	public GameObject girl;
	public GameObject bear;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
