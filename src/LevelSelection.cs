using UnityEngine;

/// <summary>
/// The panels that EnvoirnmentSelection switches between.
/// </summary>
public class LevelSelection : MonoBehaviour
{
	public GameObject daylevelsPanel;
	public GameObject nightLevelsPanel;
	public GameObject environmentPanel;
}
