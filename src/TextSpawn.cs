/*
 * Shows a popup label on the main canvas at a world object's screen position, then shrinks and
 * fades it. SetSpawnText only stores the text, colour and world position and raises a flag. The
 * next Update converts that position with the main camera, spawns the prefab there and starts
 * Fade. Awake must find objects tagged MainCanvas and MainCamera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

// This script spawns the text in the canvas
public class TextSpawn : MonoBehaviour
{

  private Transform canvasRectTransform;

  public GameObject textGameObject;
  private GameObject textGameObjectRef;
  private bool isTextSpawned = false;
  private string newText;
  private float fadeoutSpeed = 1.5f;
  private Camera cam;
  private Color newColor;
  private Vector3 objectPosition;
  private Text spawnText;

  void Awake()
  {
    GameObject MainCanvasObj = GameObject.FindGameObjectWithTag("MainCanvas");
    canvasRectTransform = MainCanvasObj.transform;
    GameObject camObj = GameObject.FindGameObjectWithTag("MainCamera");
    cam = camObj.GetComponent<Camera>();
  }


  void SpawnAndParentTextToCanvas(GameObject textGameObject, Vector3 screenPos)
  {

    //Instantiate new UI Text and parent it to canvas
    textGameObjectRef = Instantiate(textGameObject, screenPos, Quaternion.identity);
    spawnText = textGameObjectRef.GetComponentInChildren<Text>();
    spawnText.text = newText;
    spawnText.color = newColor;
    //Parent new textGameObject to canvas
    textGameObjectRef.transform.SetParent(canvasRectTransform);

    //Kick start the fade of the text

    StartCoroutine(Fade(spawnText));


  }

  /// <summary>
  /// Shrinks the font in five steps of 3 points, 0.05 s apart (40 down to 25), then lowers alpha by
  /// deltaTime × 1.5 each frame, so a fully opaque label fades out in about 0.67 s.
  /// </summary>
  IEnumerator Fade(Text spawnText)
  {
    double fontsize = 40;
    int count = 0;
    for (; count < 5; count++)
    {
      yield return new WaitForSeconds(0.05f);
      fontsize = fontsize - 3;
      spawnText.fontSize = (int)fontsize;
    }

    //change its alpha to 0 over next few seconds
    while (spawnText.color.a > 0.0f)
    {
      spawnText.color -= new Color(0, 0, 0, (Time.deltaTime * fadeoutSpeed));
      yield return null;
    }

  }

  // call this function only when you need the start count text
  public void SetSpawnText(string name, Vector3 objPosition, Color color)
  {
    isTextSpawned = true;
    newText = name;
    newColor = color;
    objectPosition = objPosition;
  }

  void Update()
  {
    // get the screen position of coin

    Vector3 screenPos = cam.WorldToScreenPoint(objectPosition);

    if (isTextSpawned)
    {
      SpawnAndParentTextToCanvas(textGameObject, screenPos);
      // Clearing the flag makes each SetSpawnText call produce only one popup.
      isTextSpawned = false;
    }
  }

}
