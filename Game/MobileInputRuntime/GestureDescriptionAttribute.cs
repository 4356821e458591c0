/*
 * Attribute holding one public description string, stored as passed by its constructor.
 */
using System;
namespace MobileInputRuntime {
	public class GestureDescriptionAttribute : Attribute {
		public string description;
		public GestureDescriptionAttribute(string description) {
			this.description = description;
		}
	}
}
