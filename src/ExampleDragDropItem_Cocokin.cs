/*
 * Handles the drop of a dragged ingredient copy while the shared starGame flag is set. On a spot
 * that still shows its picture and has the prefab's name, it places a prefab copy and calls
 * TambahScore with "100". On any other spot it costs a heart, if any remain, and calls TambahScore
 * with "50". Either way the shared point tween toggles and the dragged copy is destroyed; drops
 * anywhere else go to the base class.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem_Cocokin : UIDragDropItem
{
	public GameObject prefab;
	public TweenScale pointAnim;
	
	protected override void OnDragDropRelease (GameObject surface)
	{
		if (surface != null && _GamePlay_CocokinBahan.starGame)
		{
			ExampleDragDropSurface dds = surface.GetComponent<ExampleDragDropSurface>();
			
			if (dds != null)
			{
				// A spot takes the ingredient that it shows, once.
				if (surface.name == prefab.name && surface.renderer.enabled)
				{
					NGUITools.AddChild(surface, prefab);
					surface.renderer.enabled = false;
					_GamePlay_CocokinBahan.TambahScore("100");
				}
				else
				{
					Debug.Log("Salahh...");
					if (_GamePlay_CocokinBahan.hati > 0)
					{
						_GamePlay_CocokinBahan.hati--;
						_GamePlay_CocokinBahan.bHati = true;
					}
					_GamePlay_CocokinBahan.TambahScore("50");
				}
				pointAnim.Toggle();
				NGUITools.Destroy(gameObject);
				return;
			}
		}
		base.OnDragDropRelease(surface);
	}
}
