/*
 * Broadcasts its panelIndex on helpPanelButtonClicked to switch the shown help panel.
 */
using UnityEngine;

public class HelpShowPanelButton : ButtonBase
{
	public int panelIndex;
	
	protected override void _OnClick()
	{
		Messenger<int>.Invoke("helpPanelButtonClicked", panelIndex);
	}
}
