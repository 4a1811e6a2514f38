namespace JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.Converters
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// ManagementLevel Converter for binding to RadioButtons
    /// </summary>
    public class ManagementLevelConverter : IValueConverter
    {
        /// <summary>
        /// Converter from string to bool
        /// </summary>
        /// <param name="value">The managementLevel.</param>
        /// <param name="targetType">The target bool.</param>
        /// <param name="parameter">The parameter of the converter, names of the levels.</param>
        /// <param name="culture">The culture info not used.</param>
        /// <returns>Return true if the managementLevel string is the same that the parameter</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string managementLevel = value as string;
            string paramLevel = parameter as string;

            // Both sides are compared as strings, so the radio button is checked only when the
            // bound level equals its own parameter; a null level matches only a null parameter.
            return managementLevel == paramLevel;
        }

        /// <summary>
        /// Converter from bool to string
        /// </summary>
        /// <param name="value">the radiobutton state</param>
        /// <param name="targetType">The type string.</param>
        /// <param name="parameter">The parameter of the converter, names of the levels</param>
        /// <param name="culture">The culture info not used</param>
        /// <returns>The string associated of the parameter if the state is true</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a checked button writes its parameter back; an unchecked one does nothing
            // instead of clearing the level chosen by its sibling button.
            bool isChecked = value is bool && (bool)value;
            if (isChecked)
            {
                // the user want to change the value
                return parameter as string;
            }

            // the button was unchecked by its sibling: leave the level as it is
            return Binding.DoNothing;
        }
    }
}
