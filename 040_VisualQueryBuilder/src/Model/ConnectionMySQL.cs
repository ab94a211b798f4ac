/*
 * Serializable ConnectionModel subtype that adds no members; its constructor only runs the base
 * one.
 */
using System;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Model
{
    [Serializable]
    public class ConnectionMySQL : ConnectionModel
    {
        #region Ctors

        public ConnectionMySQL()
            : base()
        {
        }

        #endregion
    }
}
