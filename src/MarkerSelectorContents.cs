/*
 * Content prefab for the marker window: it finds the MarkerSelectWindow on its parent, wires the
 * end button to close that window, and exposes a RectTransform as windowContents for the window's
 * ScrollRect.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarkerSelectorContents : MonoBehaviour {

    [SerializeField]
    Button endButton;
    [SerializeField]
    RectTransform contents;

    MarkerSelectWindow window;
	// Use this for initialization
    public RectTransform windowContents
    {
        get { return contents; }
    }
	void Start () {
        window = transform.parent.GetComponent<MarkerSelectWindow>();
        endButton.onClick.AddListener(CloseWindow);

        contents = GetComponent<RectTransform>();
	}

    void CloseWindow()
    {
        window.CloseWindow();
    }
	// Update is called once per frame
	void Update () {
	}
}
