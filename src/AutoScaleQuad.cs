/*
 * Scales the quad to fill an orthographic camera's view, using the main camera when none is set;
 * size 5 at aspect 1.6 gives 16 by 10.
 */
using UnityEngine;

public class AutoScaleQuad : MonoBehaviour
{
	//背景に設置されているカメラを指定
    public Camera targetCamera;

	//サイズ変更を実行
	void Start()
	{
		UpdateScale();
	}

	[ContextMenu("execute")]
	void UpdateScale()
	{
		//指定が無い場合Camera.main
		if (targetCamera == null)
		{
			targetCamera = Camera.main;
		}

		//高さを取得
		//orthographicSizeは半分の値のため２倍にする
		float height = targetCamera.orthographicSize * 2f;

		//幅を取得
		float width = height * targetCamera.aspect;

		//サイズ変更を実行
        transform.localScale = new Vector3(width, height, 0f);
    }
}
