using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// Root of the main scene's panel: the area background under the EducationNode.
	/// </summary>
	public partial class EducationAdapterNode : GComponent
	{
		public static EducationAdapterNode Instance { get; private set; }

		/// <summary>
		/// Instance is set once the children are built, so bgNode is already bound when it is read.
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Instance = this;
		}

		public override void Dispose()
		{
			if (Instance == this)
			{
				Instance = null;
			}
			base.Dispose();
		}
	}
}
