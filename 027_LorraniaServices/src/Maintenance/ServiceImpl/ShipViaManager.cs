/*
 * Manager for ShipVia entities that imports one ShipVia per import row. It returns the DAO's save
 * message when that message is not empty, and an empty string otherwise.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ShipViaManager : BaseManager<ShipVia>,  IShipViaManager
    {

        #region IShipViaManager Members

        public ShipViaManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IShipViaDao>();
        }

        public string ImportShipVia(ImportShipViaItem s)
        {

            // Rows already flagged as duplicates are skipped without error, so they return "", the
            // same result as a successful save.
            if (!s.IsDuplicated)
            {
                ShipViaDao dao = (ShipViaDao)Dao;
                ShipVia obj = new ShipVia();
                obj.Description = s.Description;
                // Code receives the row's Description as well, so both fields hold the same text.
                obj.Code = s.Description;
                string op = dao.Save(obj);
                // Save returns a message string: any non-empty value goes back to the caller as
                // the import result, and an empty one falls through to return "".
                if (op.Length > 0) return op;
            }
            return "";
        }
        #endregion
    }
}
