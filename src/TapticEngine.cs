/*
 * Declares _PlayTaptic, a native function resolved through the __Internal import, which links it
 * from code built into the app itself, beside static Trigger methods named for kinds of haptic
 * feedback.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class TapticEngine : MonoBehaviour {
	[DllImport ("__Internal")]
	private static extern void _PlayTaptic(string type);

	public static void TriggerWarning() {
	}

	public static void TriggerError() {
	}

	public static void TriggerSuccess() {
	}

	public static void TriggerLight() {
	}

	public static void TriggerMedium() {
	}

	public static void TriggerHeavy() {
	}

	public static void TriggerSelectionChange() {
	}
}
