/*
 * Moves the particle system to a given ball's position and plays it there.
 */
using UnityEngine;

public class PlayPar : MonoBehaviour {
	public ParticleSystem particle;

	void playPar(GameObject ball){
		particle.transform.position=ball.transform.position;
		particle.Play();
	}
}
