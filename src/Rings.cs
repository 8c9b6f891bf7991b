/*
 * Ring effect that PlayParticle places at a transform, tipped back 90 degrees and starting at 0.1
 * scale. Each frame multiplies its scale by 1.5, and after half a second it deactivates itself.
 */
using UnityEngine;

public class Rings : MonoBehaviour {
	
	Transform myTransform;
	float playTime;
	
	void Awake ()
	{
		myTransform = transform;
	}

    // Update is called once per frame
    void Update()
    {
        Vector3 scale = myTransform.localScale;
        myTransform.localScale = scale * 1.5f;

        playTime += Time.deltaTime;
        if (playTime > 0.5f)
        {
            Stop();
        }
	}

    public void Stop()
    {
        gameObject.SetActive(false);
    }

    public void PlayParticle(Transform t)
	{
		myTransform = transform;
		gameObject.SetActive(true);
		myTransform.position = t.position;
		myTransform.rotation = t.rotation;
		myTransform.Rotate(-90, 0, 0);
		playTime = 0;
		myTransform.localScale = Vector3.one * 0.1f;
	}

}
