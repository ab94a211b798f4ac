/*
 * Oracle-specific connection model that adds nothing beyond ConnectionModel.
 */
using System;

namespace VisualQueryBuilder.Model
{
	[Serializable]
	public class ConnectionOracle : ConnectionModel
	{
		public ConnectionOracle()
		{
		}
	}
}
