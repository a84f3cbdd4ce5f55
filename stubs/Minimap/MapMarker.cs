// Stand-in for the minimap package's MapMarker: no map is drawn; the marker keeps the icon that the
// game gives it, so a run can read it back.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
	public Sprite markerSprite;
}
