/*
 * Runs in the editor as well as in play, as a set of one-off tools. Ticking execute calls
 * findRaycastTargets once and clears the box. The other public methods print mesh volumes,
 * recolour child UIBitmapFont texts and reassign every UIBitmapFont text.
 */
using UnityEngine;
using TMPro;

[ExecuteInEditMode]
public class Teste : MonoBehaviour {
    public bool execute;

    // Use this for initialization
    void Start () {
		
	}

    public GameObject[] toCalculateMass;
    public Transform transfTeste;
		
	// Update is called once per frame
	void Update () {
        if (execute) {
            // The flag is cleared before the call so the action runs once per tick of the box.
            execute = false;
            findRaycastTargets();
        }
	}

    public void findRaycastTargets() {

    }

    public void calcularAsMassas() {
        for (int i = 0; i < toCalculateMass.Length; i++) {
            Mesh mesh = toCalculateMass[i].GetComponent<MeshFilter>().mesh;
            // When transfTeste is set, every mesh uses that transform instead of its own object's
            // transform.
            float volume = TGStaticsAndTools.VolumeOfMesh(mesh, transfTeste == null ? toCalculateMass[i].transform : transfTeste);
            print(toCalculateMass[i].name + " " + volume);
        }
    }

    public void mudarAsCores() {
        UIBitmapFont[] textos = GetComponentsInChildren<UIBitmapFont>();

        for (int i = 0; i < textos.Length; i++) {

            textos[i].color = new Color(0f, 255f, 0f);
        }
    }

    public void recriarOsTextos() {
        UIBitmapFont[] textos = FindObjectsOfType<UIBitmapFont>();

        // Each text gains a space and then loses its last character, so every text is assigned
        // twice and ends with its starting content.
        for ( int i = 0; i < textos.Length; i++) {
            textos[i].text += " ";
        }
        for (int i = 0; i < textos.Length; i++) {
            textos[i].text = textos[i].text.Substring(0, textos[i].text.Length-1);
        }

    }




}
