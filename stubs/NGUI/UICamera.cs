// Stand-in for NGUI's UICamera: turns a mouse tap into an OnClick message to the collider under it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// The camera of the last ray cast for events.
	public static Camera currentCamera;

	// Enabled event cameras, highest depth first; the first one handles the input for all, as NGUI's event handler does.
	static List<UICamera> mList = new List<UICamera>();

	public float mouseClickThreshold = 10f;

	Vector3 mPressPos;
	GameObject mPressed;
	bool mDown;

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}

	void OnEnable()
	{
		mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}

	void OnDestroy()
	{
		mList.Remove(this);
	}

	void Update()
	{
		mList.RemoveAll(delegate(UICamera c) { return c == null; });
		mList = mList.OrderByDescending(Depth).ToList();
		if (mList.Count == 0 || mList[0] != this)
			return;

		// Like NGUI's hover test, a ray is cast every frame, which keeps currentCamera set.
		GameObject hover = Raycast(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			mDown = true;
			mPressPos = Input.mousePosition;
			mPressed = hover;
		}
		if (Input.GetMouseButtonUp(0) && mDown)
		{
			mDown = false;
			// A tap: released on the pressed object without moving more than the threshold.
			if (mPressed != null && hover == mPressed && Vector3.Distance(mPressPos, Input.mousePosition) < mouseClickThreshold)
				mPressed.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			mPressed = null;
		}
	}

	static float Depth(UICamera c)
	{
		Camera cam = c.GetComponent<Camera>();
		return cam == null ? 0f : cam.depth;
	}

	// The object hit under the screen point, trying the event cameras in order.
	static GameObject Raycast(Vector3 pos)
	{
		for (int i = 0; i < mList.Count; i++)
		{
			Camera cam = mList[i].GetComponent<Camera>();
			if (cam == null)
				continue;
			currentCamera = cam;
			RaycastHit hit;
			if (Physics.Raycast(cam.ScreenPointToRay(pos), out hit, cam.farClipPlane - cam.nearClipPlane, cam.cullingMask))
				return hit.collider.gameObject;
		}
		return null;
	}
}
