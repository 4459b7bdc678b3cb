/*
 * Only holds inspector references: two particle systems, a transform and an audio source.
 */
using UnityEngine;

public class TGSparkle : MonoBehaviour {

    public ParticleSystem sparklePoint, sparkleTail;
    public Transform colisionQuad;
    public AudioSource audioSource;
}
