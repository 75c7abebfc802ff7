/*
 * Makes a UI Text blink: each frame its alpha swings between the starting alpha and amp (0–255),
 * one way every speedBlink seconds via Mathf.PingPong.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextEffects : MonoBehaviour
{
  private Color32 colorText;
  private Color32 initColor;
  private Text text;
  public float speedBlink = 0.5f;
  public byte amp = 100;
  void Start()
  {
    text = this.GetComponent<Text>();
    colorText = text.color;
    initColor = colorText;
  }

  void Update()
  {


    float lerp = Mathf.PingPong(Time.time, speedBlink) / speedBlink;
    text.color = Color.Lerp(initColor, new Color32(initColor.r, initColor.g, initColor.b, amp), lerp);

  }

}
