// Stand-in for Standard Assets' ScreenOverlay image effect: nothing is drawn. The game only turns
// the component on and off (night vision), which its enabled flag keeps.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ScreenOverlay : MonoBehaviour
	{
	}
}
