// Stands in for Greyman's off-screen indicator, which points at fighters outside the camera's view.
using UnityEngine;

namespace Greyman {
	public class OffScreenIndicator : MonoBehaviour { }
}
