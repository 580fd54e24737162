/*
 * Hides the Restore object when the scene starts. checkTouch returns the name of the 2D collider
 * under a screen position, or an empty string.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour
{
    RuntimePlatform platform = Application.platform;
    private int count;
    string url = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

    public GameObject Restore;
    void Start()
    {
        Restore.SetActive(false);
    }
    void Update()
    {

    }

    /// <summary>
    /// 判断是否触摸到内容板块
    /// </summary>
    private string checkTouch(Vector3 pos)
    {
        // The main camera maps the screen position to world space before the 2D overlap test.
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D collider = Physics2D.OverlapPoint(touchPos);
        if (collider)
        {
            return collider.transform.gameObject.name;
        }
        else
        { return string.Empty; }
    }
}
