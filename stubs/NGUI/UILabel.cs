// Stands in for NGUI's label widget.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
