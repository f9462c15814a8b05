/*
 * Shows or hides one MenuList entry, with its children, by index; callers send 2, 3 and 4.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{

	public GameObject[] MenuList;

	void LoadMenu(int index)
	{
		MenuList[index].SetActiveRecursively(true);
	}

	void UnLoadMenu(int index)
	{
		MenuList[index].SetActiveRecursively(false);
	}

}
