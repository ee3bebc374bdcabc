using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class self_destroy2 : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        StartCoroutine(destroyitself());
    }

    public GameObject parentcanvas;

    // Update is called once per frame
    void Update() {
        // Removed early once parentcanvas goes inactive, before the half-second timer ends.
        // parentcanvas must be assigned.
        if (!parentcanvas.activeInHierarchy) {
            Destroy(this.gameObject);
        }
    }


  IEnumerator destroyitself() {
        yield return new WaitForSeconds(.5f);
        Destroy(gameObject);
    }
}
