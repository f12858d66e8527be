// Stands in for NGUI's sprite widget.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}
