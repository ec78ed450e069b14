/*
 * Integer constants naming three chapter states, from not opened to having enough stars.
 */
using UnityEngine;

public class ChapterState {

	public static int NotOpened = 0;

	public static int Opened = 1;

	public static int StarEnough = 2;
}
