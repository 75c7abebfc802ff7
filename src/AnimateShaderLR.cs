/*
 * Slides the main texture offset back and forth between -MinMax.y and +MinMax.y: PingPong runs
 * over 2·MinMax.y, and subtracting MinMax.y centres it on zero.
 */
using UnityEngine;
public class AnimateShaderLR : MonoBehaviour
{
	public float speed;
	public Renderer render;
	public Vector2 MinMax;
	private float offset;

	void Start(){
		render = GetComponent<Renderer> ();
	}	
	void Update ()
	{
		offset = Mathf.PingPong (Time.time, MinMax[1]*2);
		render.material.SetTextureOffset ("_MainTex", new Vector2 (0, offset-MinMax[1]));
	}
}
