// The menu scenes. Until the menus are built, the two scenes that LogoLoco loads are registered
// empty, so that the load itself can be seen.
using UnityEngine;
using static Host;

public static class ScenesMenus
{
	public static void Register()
	{
		Engine.RegisterScene("MenuSeleccionPlato", () => { });
		Engine.RegisterScene("MenuPrincipal", () => { });
	}
}
