using OBLEMEX.Interfaces.Lir530;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Диалог добавления преобразователя к индикации ЛИР-530: как для платы ЛИР-940P, но разъемов
	/// индикации три.
	/// </summary>
	public class AddLir530EncoderDialog : AddLir940PEncoderDialog
	{
		public AddLir530EncoderDialog()
		{
			lblAddress.Text = "Разъем индикации:";
			while (cmbAddress.Items.Count > Lir530Interface.SupportedEncoders)
				cmbAddress.Items.RemoveAt(Lir530Interface.SupportedEncoders);
		}
	}
}
