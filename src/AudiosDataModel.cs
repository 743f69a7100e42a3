/*
 * Holds five public audio clip slots on a component, with no behaviour of its own.
 */
using UnityEngine;
public class AudiosDataModel : MonoBehaviour {
	public AudioClip ac_0;
	public AudioClip ac_1;
	public AudioClip ac_2;
	public AudioClip ac_3;
	public AudioClip ac_4;
}
