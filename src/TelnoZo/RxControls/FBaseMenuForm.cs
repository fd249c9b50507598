using System;
using System.Windows.Forms;

using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Base form with main menu made from RxMenuItem
	/// </summary>
	public class FBaseMenuForm : FBaseForm
	{
		public FBaseMenuForm()
		{
			MainMenu_Create();
		}

		/// <summary>
		/// makes main menu from items of form
		/// </summary>
		protected virtual void MainMenu_Create()
		{
			RxMenuItem[]	menuItems = MenuItems_GetAll();

			if(menuItems != null)
				Menu = RxMenuItem.CreateMainMenu(menuItems);
		}

		/// <summary>
		/// items of main menu, overridden by forms with menu
		/// </summary>
		protected virtual RxMenuItem[] MenuItems_GetAll()
		{
			return null;
		}

		protected void MenuFile_Close(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// adds top item of caption with its subitems, or replaces item of the same caption
		/// </summary>
		protected void MainMenu_SubItem_Replace(string szCaption, RxMenuItem[] menuItems)
		{
			if(Menu == null)
				Menu = new MainMenu();

			MenuItem	menuItem = new MenuItem(szCaption, RxMenuItem.CreateSubMenu(menuItems));

			foreach(MenuItem item in Menu.MenuItems)
			{
				if(item.Text == szCaption)
				{
					int	iIndex = item.Index;

					Menu.MenuItems.RemoveAt(iIndex);
					Menu.MenuItems.Add(iIndex, menuItem);
					return;
				}
			}
			Menu.MenuItems.Add(menuItem);
		}

		/// <summary>
		/// removes top item of caption
		/// </summary>
		protected void MainMenu_SubItem_Remove(string szCaption)
		{
			if(Menu == null)
				return;
			foreach(MenuItem item in Menu.MenuItems)
			{
				if(item.Text == szCaption)
				{
					Menu.MenuItems.Remove(item);
					return;
				}
			}
		}
	}
}
