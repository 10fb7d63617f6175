/*
 * Validation rule that passes only when the bound string names an existing directory.
 */
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace BriteLix.View.Validation
{
    class FolderExistsValidation : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			// The value is cast to string, so it is expected to be text.
			if (Directory.Exists((string)value))
			{
				return ValidationResult.ValidResult;
			}
			return new ValidationResult(false, "フォルダが存在しません");
		}
	}
}
