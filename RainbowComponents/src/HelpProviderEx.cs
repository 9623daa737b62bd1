using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// Help provider that links controls to topics of the compiled help file named by
    /// HelpNamespace. A topic id is the keyword shown with the TopicId navigator when F1 is
    /// pressed on the control.
    /// </summary>
    public class HelpProviderEx : HelpProvider
    {
        /// <summary>
        /// Shows the topic on F1: the id becomes the control's help keyword, opened with the
        /// TopicId navigator.
        /// </summary>
        public void SetTopicId(Control control, string topicId)
        {
            SetHelpKeyword(control, topicId);
            SetHelpNavigator(control, HelpNavigator.TopicId);
            SetShowHelp(control, !string.IsNullOrEmpty(topicId));
        }

        /// <summary>
        /// Opens the help file at the given part (contents, index, search) for the active form.
        /// Nothing happens while no help file is set.
        /// </summary>
        public void ShowHelp(HelpNavigator navigator)
        {
            if (string.IsNullOrEmpty(HelpNamespace))
            {
                return;
            }
            Help.ShowHelp(Form.ActiveForm, HelpNamespace, navigator);
        }
    }
}
