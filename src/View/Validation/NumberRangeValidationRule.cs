/*
 * Validation rule that fails integer text lying outside the MinValue to MaxValue range.
 */
using System.Globalization;
using System.Windows.Controls;

namespace BriteLix.View.Validation
{
	class NumberRangeValidationRule : ValidationRule
	{
		public int MinValue { get; set; }
		public int MaxValue { get; set; }

		public override ValidationResult Validate(object value,CultureInfo cultureInfo)
		{
			int num = 0;
			if(int.TryParse((string)value,out num))
			{
				// Both bounds are inclusive. With MinValue 1 and MaxValue 10, "10" passes and "0"
				// fails.
				if (num < this.MinValue || this.MaxValue < num)
				{
					return new ValidationResult(false, string.Format("{0}から{1}の間で指定して下さい",this.MinValue,this.MaxValue));
				}
				return new ValidationResult(true,null);
			}
			return ValidationResult.ValidResult;
		}
	}
}
