/*
 * Grows its object from zero to full size. Awake starts it at scale zero. Each Update adds
 * changeSpeed times the frame time until the scale reaches 1, then snaps to Vector3.one and stops.
 * StartChange restarts the grow from zero at a new speed.
 */
using UnityEngine;

public class ScaleAnim : MonoBehaviour
{
    private float curScale;
    public float changeSpeed = 3;
    private bool isChange = true;

    private void Awake()
    {
        isChange = true;
        curScale = 0;
        transform.localScale = Vector3.zero;
    }

    private void Update()
    {
        if (isChange)
        {
            curScale += changeSpeed * Time.deltaTime;
            if (curScale >= 1f)
            {
                transform.localScale = Vector3.one;
                isChange = false;
            }
            else
            {
                // While growing, z stays at 1, so at the default speed of 3 the object reaches
                // full size in about a third of a second.
                transform.localScale = new Vector3(curScale, curScale, 1);
            }
        }
    }

    public void StartChange(float speed = 3f)
    {
        isChange = true;
        curScale = 0;
        changeSpeed = speed;
    }
}
