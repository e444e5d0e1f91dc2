/*
 * Shows a short-lived growing bloom. Spawn loads and instantiates a prefab, then Init places its
 * "Bloom" child at the given position and picks a growth factor. Update multiplies the child's
 * scale by that factor each frame and destroys the whole effect after 31 frames.
 */
using UnityEngine;

public class csBloomEffect : MonoBehaviour
{
    private GameObject goBloom;
    private int frameCount;
    private Vector3 growSize;

    public static void Spawn(Vector3 startPos, bool big = false)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefabs/BloomEffect");

        GameObject goEffect = Instantiate(prefab);
        goEffect.GetComponent<csBloomEffect>().Init(startPos, big);
    }
    private void Init(Vector3 startPos, bool big)
    {
        goBloom = transform.Find("Bloom").gameObject;
        goBloom.transform.position = startPos;
        // Scale is multiplied each frame, so over 31 frames a big bloom grows by about 36% and a
        // small one by about 0.6%.
        if (big)
        {
            growSize = new Vector3(1.01f, 1.01f, 1.01f);
        }
        else
        {
            growSize = new Vector3(1.0002f, 1.0002f, 1.0002f);
        }
    }
    void Update()
    {
        // Update does nothing until Init has found the child.
        if (goBloom != null)
        {
            frameCount++;

            goBloom.transform.localScale = Vector3.Scale(goBloom.transform.localScale, growSize);

            // The count passes 30 on the 31st Update, which is when the object is destroyed.
            if (frameCount > 30)
            {
                Destroy(gameObject);
            }
        }
    }
}
