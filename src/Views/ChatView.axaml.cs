/*
 * Avalonia user control whose constructor only loads the layout from its paired markup file.
 */
using Avalonia.Controls;

namespace StudiOps.Views;

public partial class ChatView : UserControl
{
public ChatView() 
{
    InitializeComponent();
}
}
