/*
 * Empty component: it declares no fields and runs no code.
 */
using UnityEngine;

public class TG747SCATexture : MonoBehaviour {
}
