using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.userActions;

namespace ForexSimulatorMT5;

/// <summary>
/// Edits the comment of an open order or a closed trade; a comment that Order.IsCommentAccepted
/// refuses keeps the dialog open with the reason.
/// </summary>
public partial class CommentWindow : MyFormBase
{
    private Order order;
    private Simulation sim;

    public CommentWindow(Order order)
    {
        this.order = order;
        sim = Simulation.Instance;

        InitializeComponent();

        orderLbl.Text = "#" + order.ticket + "  " + order.TypeStr + " " + order.LotsStr + " " + order.GetSymbol().symbol;
        commentBox.Text = order.comment;
    }

    private void okBtn_Click(object sender, EventArgs e)
    {
        string comm = commentBox.Text;
        string message = "";
        if (!Order.IsCommentAccepted(comm, ref message))
        {
            Utils.ShowWarningMessage(this, message);
            return;
        }

        new ChangeCommentAction(sim.CurrentTime, order.ticket, comm).Execute(sim);

        DialogResult = DialogResult.OK;
        Close();
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
}
