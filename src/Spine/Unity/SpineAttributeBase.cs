/*
 * Abstract property attribute with two string settings, dataField and startsWith, both empty by
 * default.
 */
using UnityEngine;

namespace Spine.Unity {
	/// <summary>This is the base class for Spine attributes in SpineExtra</summary>
	public abstract class SpineAttributeBase : PropertyAttribute {
		public string dataField = string.Empty;
		public string startsWith = string.Empty;
	}
}
