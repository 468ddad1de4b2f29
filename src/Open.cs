/*
 * Show enables the mode canvas; while it is visible, pressing Escape disables it.
 */
using UnityEngine;

public class Open : MonoBehaviour
{
	public Canvas mode;

	public void Show()
	{
		mode.enabled = true;
	}

	private void Update()
	{
		if(mode.enabled)
        {
			if(Input.GetKey(KeyCode.Escape))
            {
				mode.enabled = false;
            }
        }
	}
}
