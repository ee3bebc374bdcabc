using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class self_destroy : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        // hitcolor is the sprite color made fully transparent, as in control_character.
        hitcolor = GetComponent<SpriteRenderer>().color;
        hitcolor.a = 0;
        normalcolor = GetComponent<SpriteRenderer>().color;
        normalcolor.a = 1;
        StartCoroutine(destroyitself());
    }

    private Color hitcolor;
    private Color normalcolor;

  IEnumerator destroyitself() {
        // The sprite stays unchanged for thirty seconds, then blinks three times over 1.2 seconds
        // before removal.
        yield return new WaitForSeconds(30f);
        for (int i = 0; i < 3; i++)
        {
            GetComponent<SpriteRenderer>().color = hitcolor;
            yield return new WaitForSeconds(.2f);
            GetComponent<SpriteRenderer>().color = normalcolor;
            yield return new WaitForSeconds(.2f);
        }
        Destroy(gameObject);

    }
}
