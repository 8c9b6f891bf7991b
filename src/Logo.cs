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
        yield return new WaitForSeconds(5);

        Application.LoadLevel("TestScene");
    }
}
