/*
 * Singleton that runs scene loading and menu navigation. A scene load is a coroutine that shows
 * LoadingScreen, starts an asynchronous load and hides the screen once the load is done. TopStack
 * tracks the menu on top: SwitchNextMenu moves only to a menu whose type appears in the current
 * menu's LegalMenus, and SwitchPreviousMenu goes back only when the caller is on top. Menus are
 * matched by type, not by instance, and each newly activated menu waits SwitchMenuDelay in
 * unscaled time.
 */
using System.Collections;
using UnityEngine;

public class MenuManager : Singleton<MenuManager> 
{
	[Header("MenuControllers")]
	public IMenuController[] MenuControllers;
	[Header("SubMenuControllers")]
	public IMenuController[] SubMenus;
	public IMenuController LoadingScreen;
	public IMenuController TopStack;
	public float SwitchMenuDelay;

	private void OnEnable()
	{

	}

	private void OnDisable()
	{

	}

	private void OnDestroy()
	{
		
	}

	#region Scene_Loading

	public void LoadScene(string levelName)
	{
		StartCoroutine(LoadAsyncScene(levelName));
	}

	private IEnumerator LoadAsyncScene(string levelName)
	{
		OnSceneLoading();

		AsyncOperation op = Application.LoadLevelAsync(levelName);
		
		// WaitUntil checks isDone once per frame and resumes only after the load operation has
		// finished.
		yield return new WaitUntil(() => op.isDone);

		OnSceneLoaded();
	}

	public void LoadScene(int levelNo)
	{
		StartCoroutine(LoadAsyncScene(levelNo));
	}

	private IEnumerator LoadAsyncScene(int levelNo)
	{
		OnSceneLoading();

		AsyncOperation op = Application.LoadLevelAsync(levelNo);

		yield return new WaitUntil(() => op.isDone);
		yield return new WaitForSecondsRealtime(1.7f);
		OnSceneLoaded();
	}

	#endregion

	public void OnSceneLoading()
	{
		LoadingScreen.Activate();
	}

	public void OnSceneLoaded()
	{
		LoadingScreen.Deactivate();
	}

	public void OnInitialize()
	{
		TopStack.Activate();
	}

	public void SwitchNextMenu(IMenuController currentMenu, IMenuController nextMenu)
	{
		bool needSwitching = false;
		foreach (IMenuController menu in currentMenu.LegalMenus)
		{
			if (menu.GetType() == nextMenu.GetType())
			{
				Debug.Log("Switch");
				needSwitching = true;
				break;
			}
		}

		if (needSwitching)
		{
			TopStack = nextMenu;
			nextMenu.setPreviousMenu(currentMenu);
			currentMenu.IsFocus(false);
			// A submenu opens over the current menu, so the current menu only loses focus; any
			// other next menu deactivates the current one at once, before the delayed activation.
			if(!IsSubMenu(nextMenu)) currentMenu.Deactivate();
			StartCoroutine(ActivateMenuWithDelay(nextMenu));
		}
	}

	public bool SwitchPreviousMenu(IMenuController currentMenu)
	{
		// The type check keeps a menu that is not on top from changing TopStack.
		if(currentMenu.getPreviousMenu() != null && TopStack.GetType() == currentMenu.GetType())
		{
			TopStack = currentMenu.getPreviousMenu();
			currentMenu.Deactivate();
			currentMenu.IsFocus(false);
			StartCoroutine(ActivateMenuWithDelay(currentMenu.getPreviousMenu()));
			return true;
		}

		return false;
	}

	private bool IsSubMenu(IMenuController next)
	{
		bool temp = false;
		foreach (IMenuController menu in SubMenus)
		{
			if (menu.GetType() == next.GetType())
			{
				temp = true;
				break;
			}
		}
		return temp;
	}

	private IEnumerator ActivateMenuWithDelay(IMenuController nextMenu)
	{
		// Waits in real time, so switching still finishes while Time.timeScale is 0.
		yield return new WaitForSecondsRealtime(SwitchMenuDelay);
		nextMenu.Activate();
		nextMenu.IsFocus(true);
	}
}
