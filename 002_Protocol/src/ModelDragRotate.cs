/*
 * Spins the attached model around its local Y axis while the mouse button is held after StartDrag,
 * then lets it coast to a stop. Update reads the horizontal mouse delta while the button is down.
 * It applies the rotation through Rigid, which returns full speed during a drag and a decaying
 * speed afterwards.
 */
using UnityEngine;

public class ModelDragRotate : MonoBehaviour
{
    //드래그를 했을때
    bool onDrag = false;
    //회전 스피드
    float tempSpeed = 0.0f;

    //좌 우 쓸때 x ,상하 쓸때 Y;
    float axisX = 0;
    float axisY = 0;

    float cXY = 0;

    float speed = 1.5f;

    /// <summary>
    /// After release, the speed drops by speed * deltaTime * 25 / cXY each frame, so faster flicks
    /// coast longer. With deltaTime 0.02 and cXY 1 it falls by 0.75 per frame and reaches zero on
    /// the second frame; with cXY 5 it falls by 0.15 over about ten frames. A value that dips below
    /// zero is returned once and set to zero on the next call.
    /// </summary>
    float Rigid()
    {
        if (onDrag)//드래그를 하면
        {
            tempSpeed = speed;
        }
        else if (tempSpeed > 0)
        {
            tempSpeed -= speed * Time.deltaTime * 25 / cXY;
        }
        else
        {
            tempSpeed = 0;
        }
        return tempSpeed;
    }

    public void StartDrag()
    {
        if (!onDrag)
        {
            onDrag = true;
            axisX = 0;
            axisY = 0;
        }
    }
    void Update()
    {
        // The rotation uses the delta stored on an earlier frame. After release, axisX keeps the
        // last delta, so the coast continues in the same direction.
        if (axisX > 0.001f || axisX < -0.001f)
        {
            gameObject.transform.Rotate(new Vector3(0, axisX, 0) * Rigid(), Space.Self);
        }
        if (Input.GetMouseButton(0))
        {

            axisX = -Input.GetAxis("Mouse X");
            axisY = Input.GetAxis("Mouse Y");
            cXY = Mathf.Sqrt(axisX * axisX + axisY * axisY);
            // A zero delta would make Rigid divide by zero, so it is replaced by 1.
            if (cXY == 0)
            {
                cXY = 1;
            }
        }
        else
        {

            onDrag = false;
        }
    }
}
