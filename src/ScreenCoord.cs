/*
 * Keeps the world-space width and height of the main orthographic camera's view in static fields.
 * They are set in Awake and refreshed every frame, so changes to the screen are followed.
 */
using UnityEngine;

/// <summary>
/// 画面のワールド座標系での幅と高さを算出するスクリプト
/// </summary>
public class ScreenCoord : MonoBehaviour
{
    private static float width;
    private static float height;

    public static float SC_WID
    {
        get
        {
            return width;
        }
    }

    public static float SC_HEIG
    {
        get
        {
            return height;
        }
    }

    void Awake()
    {
        // Screen.height / 2 is integer division. Example: 1920x1080 with size 5 gives width 1920 *
        // 5 / 540 ≈ 17.78 and height 10.
        width = Screen.width * Camera.main.orthographicSize / (Screen.height / 2);
        height = Screen.height * Camera.main.orthographicSize / (Screen.height / 2);
    }

    void Update()
    {
        width = Screen.width * Camera.main.orthographicSize / (Screen.height / 2);
        height = Screen.height * Camera.main.orthographicSize / (Screen.height / 2);
    }
}
