/*
 * Builds a borderless 680×510 page of fourteen labelled LED boxes, each offering 0 to 4, in two
 * columns of seven; Set_F2_CMBoxLed hides one box and its label by number.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SixKeyTouch
{
	//按键页面：每个按键一个指示灯框
	public class Form2 : Form
	{
		public int Boxcount = 14;

		public Form2()
		{
			for (int i = 1; i <= 14; i++)
			{
				Label label = new Label();
				label.Name = "label" + i;
				label.Text = "按键" + i;
				// Key 8: (8−1)/7 = 1 moves it 220 right, and (8−1)%7 = 0 puts it in the top row.
				label.Location = new Point(20 + (i - 1) / 7 * 220, 23 + (i - 1) % 7 * 40);
				label.Size = new Size(60, 20);
				ComboBox box = new ComboBox();
				box.Name = "CMBoxLed" + i;
				box.DropDownStyle = ComboBoxStyle.DropDownList;
				box.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
				box.Location = new Point(85 + (i - 1) / 7 * 220, 20 + (i - 1) % 7 * 40);
				box.Size = new Size(60, 24);
				Controls.Add(label);
				Controls.Add(box);
			}
			ClientSize = new Size(680, 510);
			FormBorderStyle = FormBorderStyle.None;
		}

		//删除不需要的框
		public void Set_F2_CMBoxLed(int i)
		{
			Controls["CMBoxLed" + i].Visible = false;
			Controls["label" + i].Visible = false;
		}
	}
}
