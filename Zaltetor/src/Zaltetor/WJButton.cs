using System.Windows;
using System.Windows.Controls;

namespace Zaltetor;

/// <summary>
/// The program's button: its Text is shown as its Content.
/// </summary>
public class WJButton : Button
{
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        nameof(Text), typeof(string), typeof(WJButton), new PropertyMetadata(null, (d, e) => ((WJButton)d).Content = e.NewValue));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
}
