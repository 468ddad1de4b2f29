/*
 * Help overlay with three pages. Show pauses the game and opens page 0, and SetMe switches the
 * page, marking its indicator on and the others off. Hide sets the state to init.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	public Canvas me;
	private int index;
	public UnityEngine.UI.Image img;
	public UnityEngine.UI.Image[] imgs;
	public Sprite[] control;
	public Sprite on;
	public Sprite off;
	
	public void SetMe(int i)
	{
		index = i;
		Arrange ();
	}
	
	private void Arrange()
	{
		for(int i = 0; i < 3; i++)
		{
			imgs[i].sprite = off;
		}
		imgs[index].sprite = on;
		img.sprite = control[index];
	}
	public void Show()
	{
		GameState.Pause ();
		index = 0;
		Arrange();
		me.enabled = true;
	}
	
	public void Hide()
	{
		GameState.Init ();
		me.enabled = false;
	}
}
