/*
 * Spawns the ripple prefab at a random point inside the camera view in the first Update after
 * RippleEmit raises a static flag; BeatManager calls RippleEmit once per beat.
 */
using UnityEngine;

public class BackGround : MonoBehaviour
{
    // 波紋放出機
    [SerializeField]
    private Camera mainCamera;
    [SerializeField]
    private GameObject ripple;

    private Vector3 ripplePos;
    /// <summary>
    /// The flag is static, so callers need no reference to this component. Update clears it after
    /// one spawn, so several requests made in the same frame give one ripple.
    /// </summary>
    private static bool isEmit;

    void Start()
    {

    }

    public static void RippleEmit()
    {
        isEmit = true;
    }

    void Update()
    {
        if (isEmit)
        {
            Vector2 pos = Vector2.zero;
            // 適当な座標を生成
            float px = Random.Range(0f, 1f);
            float py = Random.Range(0f, 1f);
            pos.Set(px, py);

            // ビューポート座標をワールド座標に変換して格納
            ripplePos = mainCamera.ViewportToWorldPoint(pos);
            // The Vector2 becomes a Vector3 with z 0, so the converted point lies at the camera's
            // own depth. z is then set to 1.
            ripplePos.z=1f;

            // 波紋生成
            Instantiate(ripple, ripplePos, Quaternion.identity);

            isEmit = false;
        }
    }

}
