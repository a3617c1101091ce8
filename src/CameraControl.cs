using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject Target;
    public Transform MaxPoin;
    public Transform MinPoin;

    private float MaxX = 0, MinX = 0, MaxY = 0, MinY = 0;
    // Start is called before the first frame update
    void Start()
    {
        GetPositionCheck();
    }

    // Update is called once per frame
    void Update()
    {
        MovetoTarget();
    }

    /// <summary>
    /// Half view size, taken from the bottom-left screen corner; this is right only if the camera
    /// is at the origin at Start.
    /// </summary>
    private void GetPositionCheck()
    {
        //Get the x-axis value corresponding to the vertical edge of the screen
        Vector3 zoomCornerScreen = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        //We take the absolute value just once.
        MaxX = (Mathf.Abs(zoomCornerScreen.x));
        MinX = (zoomCornerScreen.x);
        MaxY = (Mathf.Abs(zoomCornerScreen.y));
        MinY = (zoomCornerScreen.y);
    }

    private void MovetoTarget()
    {
        if (Target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, 0.5f);
            CheckLimit();
        }
    }

    private void CheckLimit()
    {
        Vector3 temp = transform.position;
        // MoveTowards also pulls z toward the target, so z is reset every frame.
        temp.z = -10;
        // Keeps the screen edges inside the bounds: with a half width of 8 and MinPoin.x at -20, x
        // stays at or above -12.
        if (temp.x < MinPoin.position.x + MaxX)
        {
            temp.x = MinPoin.position.x + MaxX;
        }
        if (temp.x > MaxPoin.position.x + MinX)
        {
            temp.x = MaxPoin.position.x + MinX;
        }
        if (temp.y < MinPoin.position.y + MaxY)
        {
            temp.y = MinPoin.position.y + MaxY;
        }
        if (temp.y > MaxPoin.position.y + MinY)
        {
            temp.y = MaxPoin.position.y + MinY;
        }
        transform.position = temp;
    }
}
