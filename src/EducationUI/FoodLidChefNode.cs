/*
 * Declares an empty class with no members or behaviour.
 */
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	public class FoodLidChefNode
	{

	}
}
