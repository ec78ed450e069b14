/*
 * Holds the circle radius, in world units, shared by the ground and player probes in BottomTrigger
 * and CheckGoWith.
 */
using UnityEngine;

public static class Config {
		public static float checkGroundRadius = 0.1f;
}
