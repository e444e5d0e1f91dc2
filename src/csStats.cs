/*
 * Offers a RecordEvent method that accepts an event string and does nothing with it.
 */
using UnityEngine;

public class csStats : MonoBehaviour
{
	void Start ()
	{

	}

	public static void RecordEvent(string ev)
	{
	}
}
