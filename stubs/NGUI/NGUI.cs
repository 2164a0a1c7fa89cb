// Stand-in for the NGUI plug-in's classes that the scripts in src/ call. Not NGUI: nothing is drawn,
// tweens reach their end at once, and UIDragDropItem.Drag is the host's way to drag and let go.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float alpha = 1;
	public float value;
}

public class UIPlaySound : MonoBehaviour { }

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to;
	bool atEnd;

	public void Play()
	{
		atEnd = true;
		transform.localScale = to;
	}

	public void PlayReverse()
	{
		atEnd = false;
		transform.localScale = from;
	}

	public void Toggle()
	{
		if (atEnd) PlayReverse();
		else Play();
	}
}

public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		foreach (TweenScale tween in gameObject.GetComponents<TweenScale>())
		{
			if (forward) tween.Play();
			else tween.PlayReverse();
		}
	}
}

public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond;

	void Update()
	{
		transform.rotation = transform.rotation * Quaternion.Euler(rotationsPerSecond * 360f * Time.deltaTime);
	}
}

public class ExampleDragDropSurface : MonoBehaviour
{
	public bool rotatePlacedObject;
}

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}

	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static void SetActiveSelf(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public class UIDragDropItem : MonoBehaviour
{
	// Drags a clone of this item and lets it go over surface, or over nothing when it is null.
	// Only an active item with an enabled collider can be dragged.
	public bool Drag(GameObject surface)
	{
		if (!gameObject.activeInHierarchy || collider == null || !collider.enabled) return false;
		GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
		if (surface != null) UICamera.lastHit = new RaycastHit { point = surface.transform.position, normal = new Vector3(0, 0, -1) };
		clone.GetComponent<UIDragDropItem>().OnDragDropRelease(surface);
		return true;
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
		NGUITools.Destroy(gameObject);
	}
}
