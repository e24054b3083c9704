using UnityEngine;

/// <summary>
/// Base of every menu. MenuManager switches between menus and keeps the one in focus on top of its
/// stack; buttons call SwitchNextMenu and SwitchPreviousMenu with the target menu.
/// </summary>
public class IMenuController : GameController
{
	/// <summary>
	/// The menus this one may switch to. MenuManager compares their types, not instances.
	/// </summary>
	public IMenuController[] LegalMenus;

	private IMenuController previousMenu;

	public void Activate()
	{
		gameObject.SetActive(true);
	}

	public void Deactivate()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Called with false for a menu that a submenu covers and with true for the menu that opens.
	/// The menus take their input through buttons alone, so focus changes nothing here.
	/// </summary>
	public void IsFocus(bool focus)
	{
	}

	public void setPreviousMenu(IMenuController menu)
	{
		previousMenu = menu;
	}

	public IMenuController getPreviousMenu()
	{
		return previousMenu;
	}

	public void SwitchNextMenu(IMenuController nextMenu)
	{
		MenuManager.Instance.SwitchNextMenu(this, nextMenu);
	}

	public void SwitchPreviousMenu()
	{
		MenuManager.Instance.SwitchPreviousMenu(this);
	}

	public virtual void Update()
	{
	}
}
