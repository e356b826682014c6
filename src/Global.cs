/*
 * Holds a shared ad counter, starting at 1, on a singleton instance.
 */
using UnityEngine;

public class Global : Singleton<Global> {
	public int adCounter = 1;
}
