/*
 * Scores toppings dropped onto a drag-and-drop surface against the current _GamePlay stage. A
 * topping the stage needs shows its topping object, sets its flag and adds 500 once. A topping
 * outside the stage's set subtracts 500. Once every needed flag is set, _GamePlay._delay is
 * raised. All of this state lives in static _GamePlay fields, so the flags carry over from one
 * drop to the next.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem_Cheese : UIDragDropItem
{
	public GameObject topping;
	public TweenScale pointAnim;
	
	/// <summary>
	/// Only a release over an object carrying ExampleDragDropSurface counts. The point animation
	/// toggles on every such drop, even one that changes no score, and the base handling runs in
	/// every case.
	/// </summary>
	protected override void OnDragDropRelease (GameObject surface)
	{
		if (surface != null)
		{
			ExampleDragDropSurface dds = surface.GetComponent<ExampleDragDropSurface>();
			
			if (dds != null)
			{
				CheckStage();
				pointAnim.Toggle();
				Debug.Log("masuk");
			}
		}
		base.OnDragDropRelease(surface);
	}

	/// <summary>
	/// Items are told apart by their clone names, so the prefab names must keep their numeric
	/// prefix and the (Clone) suffix. Nothing happens before _GamePlay.StarGame is set, or for a
	/// stage outside 1 to 5.
	/// </summary>
	void CheckStage(){
		if (_GamePlay.StarGame) {
			if (_GamePlay.stage == 1) {
				//Meat-Cheese
				if (!_GamePlay.keju && gameObject.name == "2_Cheese(Clone)") {
					topping.SetActive(true);
					_GamePlay.keju = true;
					Debug.Log("keeju " + _GamePlay.keju);
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.daging && gameObject.name == "5_Pepperoni(Clone)") {
					topping.SetActive(true);
					_GamePlay.daging = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				// The penalty applies unless all three flags are already true, and it has no
				// once-only guard, so each drop of tomatoes in stage 1 costs another 500.
				if (!_GamePlay.paprika || !_GamePlay.tomat || !_GamePlay.jamur) {
					if (gameObject.name == "4_Peppers(Clone)" || gameObject.name == "3_Tomatoes(Clone)" || gameObject.name == "1_Mushroom(Clone)") {
						_GamePlay.score -= 500;
						_GamePlay.point = "-500";
					}
				}

				// The stage is complete once both of its toppings are placed: cheese followed by
				// pepperoni raises _delay on the second drop.
				if (_GamePlay.daging && _GamePlay.keju) {
					_GamePlay._delay = true;
				}
			}  
			else if (_GamePlay.stage == 2) {
				//Pepper-Tomat
				if (!_GamePlay.paprika && gameObject.name == "4_Peppers(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.paprika = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.tomat && gameObject.name == "3_Tomatoes(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.tomat = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.jamur || !_GamePlay.daging || !_GamePlay.keju) {
					if (gameObject.name == "2_Cheese(Clone)" || gameObject.name == "5_Pepperoni(Clone)" || gameObject.name == "1_Mushroom(Clone)") {
						_GamePlay.score -= 500;
						_GamePlay.point = "-500";
					}
				}
				if (_GamePlay.paprika && _GamePlay.tomat) {
					_GamePlay._delay = true;
				}
			} else if (_GamePlay.stage == 3) {
				//Meat-Mushroom-Cheese
				if (!_GamePlay.keju && gameObject.name == "2_Cheese(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.keju = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.daging && gameObject.name == "5_Pepperoni(Clone)") {
					topping.SetActive(true);
					_GamePlay.daging = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.jamur && gameObject.name == "1_Mushroom(Clone)") {
					topping.SetActive(true);
					_GamePlay.jamur = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.tomat || !_GamePlay.paprika) {
					if (gameObject.name == "4_Peppers(Clone)"|| gameObject.name == "3_Tomatoes(Clone)" ) {
						_GamePlay.score -= 500;
						_GamePlay.point = "-500";
					}
				}

				if (_GamePlay.daging && _GamePlay.keju && _GamePlay.jamur) {
					_GamePlay._delay = true;
				}
			} else if (_GamePlay.stage == 4) {
				//Mushroom-Cheese-Pepper-Tomat
				if (!_GamePlay.keju && gameObject.name == "2_Cheese(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.keju = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.paprika && gameObject.name == "4_Peppers(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.paprika = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.jamur && gameObject.name == "1_Mushroom(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.jamur = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.tomat && gameObject.name == "3_Tomatoes(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.tomat = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				// Here pepperoni is the only wrong item, and it is penalised only while daging is
				// false.
				if (!_GamePlay.daging && gameObject.name == "5_Pepperoni(Clone)" ) {
					_GamePlay.score -= 500;
					_GamePlay.point = "-500";
				}
				if (_GamePlay.paprika && _GamePlay.keju && _GamePlay.jamur && _GamePlay.tomat) {
					_GamePlay._delay = true;
				}
			} else if (_GamePlay.stage == 5) {
				// Stage 5 needs all five toppings and has no penalty branch.
				if (!_GamePlay.keju && gameObject.name == "2_Cheese(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.keju = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.paprika && gameObject.name == "4_Peppers(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.paprika = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.jamur && gameObject.name == "1_Mushroom(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.jamur = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.tomat && gameObject.name == "3_Tomatoes(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.tomat = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (!_GamePlay.daging && gameObject.name == "5_Pepperoni(Clone)" ) {
					topping.SetActive(true);
					_GamePlay.daging = true;
					_GamePlay.score += 500;
					_GamePlay.point = "+500";
				}
				if (_GamePlay.paprika && _GamePlay.keju && _GamePlay.jamur && _GamePlay.daging && _GamePlay.tomat) {
					_GamePlay._delay = true;
				}
			}
		}
	}
}
