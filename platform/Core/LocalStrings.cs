using System;
using System.Resources;

namespace Welririx.Core
{
	/// <summary>
	/// Message texts by id, from the resource file "Strings" of the namespace of the asking object.
	/// </summary>
	public class LocalStrings
	{
		/// <summary>
		/// Puts the text of <paramref name="p_sId"/> into <paramref name="p_sText"/>; an unknown id is
		/// an error result and leaves the text as it was.
		/// </summary>
		public Result LoadLocalString(ref string p_sText, object p_oOwner, string p_sId)
		{
			Type type = p_oOwner.GetType();
			string text = null;
			try
			{
				text = new ResourceManager(type.Namespace + ".Strings", type.Assembly).GetString(p_sId);
			}
			catch (MissingManifestResourceException)
			{
			}
			if (text == null)
			{
				return new Result(p_oOwner, 1, ResultSeverity.Error, "No local string " + p_sId + ".");
			}
			p_sText = text;
			return Result.Success;
		}
	}
}
