/*
 * Holds a single inspector-set flag, isMusic, on whatever object carries it.
 */
using UnityEngine;

public class AudioPause : MonoBehaviour
{
	public bool isMusic;
}
