/*
 * Makes the camera follow the player character smoothly while keeping it inside rectangular limits
 * that depend on the selected level and character. Each frame, Update reads the selection from the
 * control_ipman_game component on thecontrol, then sets the orthographic size and the limit
 * values. Each physics step, FixedUpdate clamps the player's position to whichever limits are
 * enabled and eases the camera toward that point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ip_camera : MonoBehaviour {

	public GameObject thecontrol;

	public Transform target;

	public bool ymaxenabled;
	public float ymaxvalue;

	public bool yminenabled;
	public float yminvalue;

	public bool xmaxenabled;
	public float xmaxvalue;

	public bool xminenabled;
	public float xminvalue;

	public float ymax_adjusted, ymin_adjusted, xmin_adjusted, xmax_adjusted;

	Vector3 velocity = Vector3.zero;
	public float smoothTime = 0.15f;

	void Update() {

		// Character 5 is tested before level 15, so it takes priority when both apply.
		if (thecontrol.GetComponent<control_ipman_game>().character_selected == 5) {
			Camera.main.orthographicSize = 12;
			ymin_adjusted = 0;
			ymax_adjusted = -2;
			xmin_adjusted = 9;
			xmax_adjusted = -8;

		} else if (thecontrol.GetComponent<control_ipman_game>().level_selected == 15) {
			Camera.main.orthographicSize = 11;
			ymin_adjusted = 4;
			ymax_adjusted = -2;
			xmin_adjusted = 9;
			xmax_adjusted = -8;

		} else if (thecontrol.GetComponent<control_ipman_game>().character_selected == 6) {
			Camera.main.orthographicSize = 6;
			ymin_adjusted = 2;
			ymax_adjusted = 0;
			xmin_adjusted = 0;
			xmax_adjusted = 0;
		} else {
			Camera.main.orthographicSize = 5;
			ymin_adjusted = 0;
			ymax_adjusted = 0;
			xmin_adjusted = 0;
			xmax_adjusted = 0;
		}

		// Each adjusted offset is added to the level's base limit. For example, level 3 with
		// character 5 gives an x range of 79+9=88 to 115.7-8=107.7. Levels above 26 keep whatever
		// limits were last set.
		if (thecontrol.GetComponent<control_ipman_game>().level_selected <= 5) {
			ymaxvalue = 84 + ymax_adjusted;
			yminvalue = 74 + ymin_adjusted;
			xmaxvalue = 115.7f + xmax_adjusted;
			xminvalue = 79f + xmin_adjusted;
		} else if (thecontrol.GetComponent<control_ipman_game>().level_selected <= 10) {
			ymaxvalue = 84 + ymax_adjusted;
			yminvalue = 74 + ymin_adjusted;
			xmaxvalue = 106.2f + xmax_adjusted;
			xminvalue = 89.81f + xmin_adjusted;
		} else if (thecontrol.GetComponent<control_ipman_game>().level_selected <= 15) {
			ymaxvalue = 84 + ymax_adjusted;
			yminvalue = 74 + ymin_adjusted;
			xmaxvalue = 108.6f + xmax_adjusted;
			xminvalue = 86.15f + xmin_adjusted;
		} else if (thecontrol.GetComponent<control_ipman_game>().level_selected <= 20) {
			ymaxvalue = 84 + ymax_adjusted;
			yminvalue = 74 + ymin_adjusted;
			xmaxvalue = 102.9f + xmax_adjusted;
			xminvalue = 92.3f + xmin_adjusted;
		} else if (thecontrol.GetComponent<control_ipman_game>().level_selected <= 26) {
			ymaxvalue = 84 + ymax_adjusted;
			yminvalue = 74 + ymin_adjusted;
			xmaxvalue = 99.7f + xmax_adjusted;
			xminvalue = 94.8f + xmin_adjusted;
		}

	}

    void FixedUpdate() {

		// The target is re-read on every physics step, so it follows any change of player
		// character.
		target = thecontrol.GetComponent<control_ipman_game>().player_character.transform;

		Vector3 targetPosition = target.position;

		if (yminenabled == true && ymaxenabled == true) {
			targetPosition.y = Mathf.Clamp(target.position.y, yminvalue, ymaxvalue);
		} else {
			if (yminenabled == true) {
				// Using the target's own y as the upper bound makes the clamp enforce only the
				// lower limit.
				targetPosition.y = Mathf.Clamp(target.position.y, yminvalue, target.position.y);
			}
			if (ymaxenabled == true) {
				// Likewise, this enforces only the upper limit.
				targetPosition.y = Mathf.Clamp(target.position.y, target.position.y, ymaxvalue);
			}
		}

		if (xminenabled == true && xmaxenabled == true) {
			targetPosition.x = Mathf.Clamp(target.position.x, xminvalue, xmaxvalue);
		} else {
			if (xminenabled == true) {
				targetPosition.x = Mathf.Clamp(target.position.x, xminvalue, target.position.x);
			}
			if (xmaxenabled == true) {
				targetPosition.x = Mathf.Clamp(target.position.x, target.position.x, xmaxvalue);
			}
		}

		// Keeps the camera at its own depth rather than the player's.
		targetPosition.z = transform.position.z;
		// velocity carries SmoothDamp's state between calls, so it must persist as a field.
		transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
    }
}
