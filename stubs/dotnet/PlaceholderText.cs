// Stand-in for the .NET 6 Windows Forms member TextBox.PlaceholderText, which Mono's Windows Forms
// lacks. The hint is a grey label laid over the box, shown while the box is empty and has no
// focus; a click on it focuses the box and is the box's click. The box's Text is never changed.
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    public static class TextBoxPlaceholderExtensions
    {
        private static readonly ConditionalWeakTable<TextBox, Label> Hints = new();
        private static readonly MethodInfo OnClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)!;

        extension(TextBox textBox)
        {
            public string PlaceholderText
            {
                get => Hints.TryGetValue(textBox, out Label? hint) ? hint.Text : string.Empty;
                set
                {
                    Label hint = Hints.GetValue(textBox, CreateHint);
                    hint.Text = value;
                    UpdateHint(textBox, hint);
                }
            }
        }

        private static Label CreateHint(TextBox textBox)
        {
            Label hint = new() { Dock = DockStyle.Fill, ForeColor = SystemColors.GrayText, Cursor = Cursors.IBeam };
            hint.Click += (_, e) =>
            {
                textBox.Focus();
                OnClick.Invoke(textBox, new object[] { e });
            };
            textBox.Controls.Add(hint);
            textBox.TextChanged += (_, _) => UpdateHint(textBox, hint);
            textBox.Enter += (_, _) => UpdateHint(textBox, hint);
            textBox.Leave += (_, _) => UpdateHint(textBox, hint);
            return hint;
        }

        private static void UpdateHint(TextBox textBox, Label hint)
        {
            hint.Visible = textBox.TextLength == 0 && !textBox.ContainsFocus;
        }
    }
}
