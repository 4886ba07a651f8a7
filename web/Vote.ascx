<%@ Control Language="C#" Inherits="Vote" %>
<asp:Label ID="Lb_id" runat="server" Visible="false" />
<asp:Label ID="lb_vote" runat="server" />
<asp:RadioButtonList ID="RadioButtonList1" runat="server" />
<asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/images/blank.gif" AlternateText="投票" OnClick="ImageButton4_Click" CausesValidation="false" />
<asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/images/blank.gif" AlternateText="查看结果" OnClick="ImageButton3_Click" CausesValidation="false" />
