using System;
using System.Windows.Forms;

namespace TelnoZo.RxTypes
{
	/// <summary>
	/// Summary description for RxMenuItem.
	/// </summary>
	public class RxMenuItem
	{
		public RxTexts szText;
		public EventHandler eventHandler;
		public RxMenuItem[] itemValues;
		public RxMenuItem(RxTexts szText, EventHandler eventHandler)
		{
			this.szText = szText;
			this.eventHandler = eventHandler;
			this.itemValues = null;
		}
		public RxMenuItem(RxTexts szText, EventHandler eventHandler, RxMenuItem[] itemValues)
		{
			this.szText = szText;
			this.eventHandler = eventHandler;
			this.itemValues = itemValues;
		}
		
		/// <summary>
		/// Builds one MenuItem per entry. An entry with a handler becomes a leaf, and one without
		/// is recursed into, so its itemValues must not be null.
		/// </summary>
		public static MenuItem[] CreateSubMenu(RxMenuItem[] menuItems)
		{
			// Sized to the input, because every entry yields exactly one item.
			MenuItem[] menu = new MenuItem[menuItems.Length];
			int index = 0;
			foreach (RxMenuItem item in menuItems)
					// If item has no children then add a new MenuItem with an event Handler
				if (item.eventHandler != null)
					menu[index++] = new MenuItem((string)item.szText, item.eventHandler);
					// If item has got children then add a new MenuItem with children
				else
					menu[index++] = new MenuItem((string)item.szText, CreateSubMenu(item.itemValues));
			return menu;
		}

		/// <summary>
		/// Same leaf-or-submenu rule as CreateSubMenu, with the top level placed in a ContextMenu.
		/// </summary>
		public static ContextMenu CreateContextMenu(RxMenuItem[] menuItems)
		{
			ContextMenu popMenu = new ContextMenu();
			foreach(RxMenuItem item in menuItems)
				// If item has no children then add a new MenuItem with an event Handler
				if (item.eventHandler != null)
					popMenu.MenuItems.Add((string)item.szText, item.eventHandler);
					// If item has got children then add a new MenuItem with children
				else
					popMenu.MenuItems.Add((string)item.szText, CreateSubMenu(item.itemValues));
			return popMenu;
		}
		
		/// <summary>
		/// Same leaf-or-submenu rule, with the top level placed in a MainMenu.
		/// </summary>
		public static MainMenu CreateMainMenu(RxMenuItem[] menuItems)
		{
			MainMenu mainMenu = new MainMenu();
			foreach(RxMenuItem item in menuItems)
				// If item has no children then add a new MenuItem with an event Handler
				if (item.eventHandler != null)
					mainMenu.MenuItems.Add((string)item.szText, item.eventHandler);
					// If item has got children then add a new MenuItem with children
				else
					mainMenu.MenuItems.Add((string)item.szText, CreateSubMenu(item.itemValues));
			return mainMenu;
		}

	}
}
