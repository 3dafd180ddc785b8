/*
 * Starts the config scene, wires a new button's click and the debug toggle's change to
 * TempConfig's handlers the way the scene does, and sends each an OnClick message. It then checks
 * that the input field takes the popup list's value and that the debug flag and its label both
 * flip. DEBUG_LOG is global, so it is saved first and restored in the finally even when an
 * assertion fails.
 */
using UnityEngine;
using Xunit;

// Clicks on the config screen's widgets, wired as the scene wires them,
// reach TempConfig's handlers, which set the screen's input and label.
public class ConfigScreenClickTests
{
	[Fact]
	public void ButtonAndToggleClicksReachTheirHandlersAndSetTheScreen()
	{
		bool debugLog = Constants.DEBUG_LOG;
		try
		{
			using (Game game = new Game())
			{
				game.Start(TempConfig.SceneName);
				Player.Frame();
				TempConfig config = Player.Find<TempConfig>();

				UIButton select = new GameObject("SelectInstance").AddComponent<UIButton>();
				EventDelegate.Set(select.onClick, new EventDelegate(config, "OnSelectInstance"));
				config.popupList.value = "https://games-auth-qa01.studio-dev.example";
				select.gameObject.SendMessage("OnClick");
				Assert.Equal("https://games-auth-qa01.studio-dev.example", config.authURLInputField.value);

				EventDelegate toggled = new EventDelegate(config, "DebugEnabledToggle");
				toggled.parameters[0].obj = config._DebugToggle;
				EventDelegate.Add(config._DebugToggle.onChange, toggled);
				Assert.Equal(debugLog.ToString(), config._DebugEnabledLabel.text);
				config._DebugToggle.gameObject.SendMessage("OnClick");
				Assert.Equal((!debugLog).ToString(), config._DebugEnabledLabel.text);
				Assert.Equal(!debugLog, Constants.DEBUG_LOG);
			}
		}
		finally
		{
			Constants.DEBUG_LOG = debugLog;
		}
	}
}
