using UnityEngine;
using System.Collections;

/// <summary>
/// Splash screen that waits, then loads the next scene.
/// </summary>
public class Logo : MonoBehaviour
{

    private string nextLevel;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine("LoadNextLevel");
    }

    // Update is called once per frame
    void Update()
    {

    }



    IEnumerator LoadNextLevel()
    {
        // WaitForSeconds takes seconds, so 5000 waits about 83 minutes before the scene loads.
        yield return new WaitForSeconds(5000);

        Application.LoadLevel("TestScene");
    }
}
