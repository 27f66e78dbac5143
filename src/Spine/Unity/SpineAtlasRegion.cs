/*
 * Property attribute holding one atlas asset field name, which is empty when the constructor
 * argument is omitted.
 */
using System;
using UnityEngine;

namespace Spine.Unity {
	public class SpineAtlasRegion : PropertyAttribute {
		public String atlasAssetField;

		public SpineAtlasRegion (string atlasAssetField = "") {
			this.atlasAssetField = atlasAssetField;
		}
	}
}
