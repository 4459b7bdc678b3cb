/*
 * Attaches to the aircraft but does no work, since Start is empty.
 */
using UnityEngine;

public class TGME109 : MonoBehaviour {

	
    void Start()
    {

    }
}
