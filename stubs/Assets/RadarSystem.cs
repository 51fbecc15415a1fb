// Stand-in for the RadarSystem asset on the player's jet: a component the scripts switch on and
// off with enabled; nothing is drawn.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
