/*
 * Forwards every OnGUI call to the Reporter on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
public class ReporterGUI : MonoBehaviour {
    Reporter reporter;
    void Awake() {
        reporter = this.gameObject.GetComponent<Reporter>();
    }
    void OnGUI() {
        reporter.OnGUIDraw();
    }
}
