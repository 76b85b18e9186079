/*
 * Holds a purchasable item's count and price, and on start writes the price into an optional
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchase_meta : MonoBehaviour {
	public Text text_label;	
	public int number_of_items;
	public int price;
	void Start () {
		if (text_label != null) {
						text_label.text = price.ToString ();
				}
		}
}
