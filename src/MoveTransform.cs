/*
 * Moves the object along its local forward axis at speed units per second.
 */
using UnityEngine;


//levelHard Enemy_shot
public class MoveTransform : MonoBehaviour 
{
    public float speed;

    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
    }
}
