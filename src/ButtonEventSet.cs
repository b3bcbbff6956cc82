/*
 * At Start, adds TestListener as a click listener to every Button on this object and its children,
 * so any click on one of them calls that method.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// 次のシーンにフェードで画面を遷移するスクリプトを、
/// シーン内にある全てのボタンにイベントを追加するスクリプト
/// 中身は書き換えないと動かない
/// 
/// </summary>
public class ButtonEventSet : MonoBehaviour
{
    private Button[] button;

    void Start()
    {
        button = GetComponentsInChildren<Button>();

        for (int i = 0, length = button.Length; i < length; i++)
        {
            button[i].onClick.AddListener(TestListener);
        }
    }

    void TestListener()
    {

    }
	
	void Update()
    {
	
	}
}
