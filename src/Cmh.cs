/*
 * Once snap is set, saves a PNG into the folder created at start about every half second of frame
 * time.
 */
using UnityEngine;

public class Cmh : MonoBehaviour
{
    public string folder = "ScreenshotFolder";
    public int frameRate = 1;
    public bool snap = false;
    private float timecheck = 0;

    void Start()
    {
        System.IO.Directory.CreateDirectory(folder);
    }

    void Update()
    {
        if (snap)
        {
            timecheck += Time.deltaTime;
            if (timecheck >= 0.5f)
            {
                timecheck = 0;
                // D04 pads the frame count to four digits, so frame 7 becomes 0007.
                ScreenCapture.CaptureScreenshot(
                    string.Format("{0}/{1:D04} shot.png", folder, Time.frameCount)
                );
            }
        }
    }
}
