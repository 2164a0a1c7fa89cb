/*
 * Drops an ingredient onto a drag-and-drop surface as a small copy of prefab at the hit point. It
 * then scores the drop against the static ingredient counters of _GamePlay_MakingPizza and removes
 * the dragged item.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem_Making : UIDragDropItem
{
	public GameObject prefab;
	public TweenScale pointAnim;
	
	protected override void OnDragDropRelease (GameObject surface)
	{
		if (surface != null)
		{
			ExampleDragDropSurface dds = surface.GetComponent<ExampleDragDropSurface>();
			
			if (dds != null)
			{
				GameObject go = NGUITools.AddChild(dds.gameObject, prefab);
				Transform t = go.transform;
				t.position = UICamera.lastHit.point;
				t.localScale = new Vector3(0.1f,0.1f,0.1f);
				t.tag = "Isi";
				
				if (dds.rotatePlacedObject)
				{
					// The extra 90 degree X turn points the piece's local up axis along the
					// surface normal, instead of its forward axis.
					t.rotation = Quaternion.LookRotation(UICamera.lastHit.normal) *
						Quaternion.Euler(90f, 0f, 0f);
				}
		
				CheckBahan(prefab.name);
				NGUITools.Destroy(gameObject);
				// Returning here skips the base release handling, because the dragged item was
				// just destroyed.
				return;
			}
		}
		base.OnDragDropRelease(surface);
	}
	
	/// <summary>
	/// Each known prefab name maps to a remaining count. While the count is above zero, a drop
	/// decrements it and calls AddScore("100"). At zero, the drop takes a heart if hati is above
	/// zero, sets bHati and calls AddScore("50"). Example: with jmlTomate 1 and hati 3, the first
	/// tomato leaves the count at 0 and scores 100, and the second leaves hati at 2 and scores 50.
	/// Unknown names change nothing but still toggle pointAnim.
	/// </summary>
	void CheckBahan(string nama){
		if(nama=="isi_tomat"){
			if(_GamePlay_MakingPizza.jmlTomate>0){
				_GamePlay_MakingPizza.jmlTomate--;
				_GamePlay_MakingPizza.AddScore("100");
			}else{
				Debug.Log("Salahh...");
				if( _GamePlay_MakingPizza.hati>0){
					_GamePlay_MakingPizza.hati--;
					_GamePlay_MakingPizza.bHati=true;
					
				}
				_GamePlay_MakingPizza.AddScore("50");

			}
		}else if(nama=="isi_mushrom"){
			if(_GamePlay_MakingPizza.jmlJamur>0){
				_GamePlay_MakingPizza.jmlJamur--;
				_GamePlay_MakingPizza.AddScore("100");
			}else{
				Debug.Log("Salahh...");
				if( _GamePlay_MakingPizza.hati>0){
					_GamePlay_MakingPizza.hati--;
					_GamePlay_MakingPizza.bHati=true;
				}
				_GamePlay_MakingPizza.AddScore("50");
			}
		}else if(nama=="isi_cheese"){
			if(_GamePlay_MakingPizza.jmlKeju>0){
				_GamePlay_MakingPizza.jmlKeju--;
				_GamePlay_MakingPizza.AddScore("100");
			}else{
				Debug.Log("Salahh...");
				if( _GamePlay_MakingPizza.hati>0){
				_GamePlay_MakingPizza.hati--;
				_GamePlay_MakingPizza.bHati=true;
				}
				_GamePlay_MakingPizza.AddScore("50");
			}
		}else if(nama=="isi_daging"){
			if(_GamePlay_MakingPizza.jmlPaperoni>0){
				_GamePlay_MakingPizza.jmlPaperoni--;
				_GamePlay_MakingPizza.AddScore("100");
			}else{
				Debug.Log("Salahh...");
				if( _GamePlay_MakingPizza.hati>0){
					_GamePlay_MakingPizza.hati--;
					_GamePlay_MakingPizza.bHati=true;
					
				}
				_GamePlay_MakingPizza.AddScore("50");
			}
		}else if(nama=="isi_paprika"){
			if(_GamePlay_MakingPizza.jmlPaprika>0){
				_GamePlay_MakingPizza.jmlPaprika--;
				_GamePlay_MakingPizza.AddScore("100");
			}else{
				Debug.Log("Salahh...");
				if( _GamePlay_MakingPizza.hati>0){
					_GamePlay_MakingPizza.hati--;
					_GamePlay_MakingPizza.bHati=true;
					
				}
				_GamePlay_MakingPizza.AddScore("50");
			}
		}
		pointAnim.Toggle();
		
	}
}
