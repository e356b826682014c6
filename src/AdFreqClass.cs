/*
 * Static ad settings shared across scenes; AdFreqFetcher overwrites AdNetwork and AdFreq.
 */
using UnityEngine;

public class AdFreqClass {
	public static int adCounter;
	public static int AdFreq = 5;
	public static int AdNetwork;
}
