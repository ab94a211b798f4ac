
namespace DMSLib
{
	/// <summary>
	/// Classe que permite aceder aos movimentos através dos sues IDs
	/// sendo assim mais legível e compacta que, invocar DMS.Transitions.ByName.
	/// </summary>
	public class TransitionSet
	{
		/// <summary>
		/// Devolve o Movimento indicado pelo ID.
		/// </summary>
		/// <param name="id">ID do Movimento</param>
		/// <returns></returns>
		public Transition this[short id]
		{
			// Null for an unknown or non-positive ID.
			get
			{
				return Transition.ByID(id);
			}
		}

		/// <summary>
		/// Devolve o Movimento indicado pelo nome.
		/// </summary>
		/// <param name="name">Nome do Movimento</param>
		/// <returns></returns>
		public Transition this[string name]
		{
			get
			{
				// Case-insensitive, and null for an unknown, null or empty name.
				return Transition.ByName(name);
			}
		}
	}
}
