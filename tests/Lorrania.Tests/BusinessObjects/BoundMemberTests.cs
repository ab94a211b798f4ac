/*
 * Checks the members that screens bind to by name, both by assignment and by reflection. A journal
 * entry line's Account and GeneralLedgerAccount must be two views of one reference, kept in step
 * with the AccountFK foreign key and with the account's collection of lines. Each listed lookup
 * type must expose a string Description that is mapped as a LINQ to SQL column.
 */
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using Lorrania.BusinessObjects;
using Xunit;

namespace Lorrania.Tests.BusinessObjects
{
    /// <summary>
    /// Members that screens bind by name on the entities: the journal entry line's account and the
    /// Description columns that combo boxes and grids show.
    /// </summary>
    public class BoundMemberTests
    {
        [Fact]
        public void JournalEntryLineAccountIsTheLedgerAccount()
        {
            // The key of 7 lets the test see, further down, that setting Account copies the
            // account's primary key into AccountFK.
            GeneralLedgerAccount account = new GeneralLedgerAccount { GeneralLedgerAccountPK = 7 };
            GeneralJournalEntryLine line = new GeneralJournalEntryLine();
            Assert.Null(line.Account);

            // The line dialog's combo writes GeneralLedgerAccount; its save check reads Account.
            line.GeneralLedgerAccount = account;
            Assert.Same(account, line.Account);

            // Clearing through Account must also clear the other property and the foreign key, so
            // a line with no account has neither.
            line.Account = null;
            Assert.Null(line.GeneralLedgerAccount);
            Assert.Null(line.AccountFK);

            line.Account = account;
            Assert.Same(account, line.GeneralLedgerAccount);
            Assert.Equal(7, line.AccountFK);
            // The assignment also adds the line to the account's child collection, so both sides
            // of the relation agree.
            Assert.Contains(line, account.GeneralJournalEntryLines);
        }

        [Fact]
        public void BoundDescriptionsAreMappedColumns()
        {
            Type[] types =
            {
                typeof(ShippingMethodType), typeof(ActivityLogType), typeof(GeneralLedgerAccountType), typeof(QualityLevel),
                typeof(Country), typeof(AccountingMethod), typeof(SalesTaxRoundingType), typeof(PriceType), typeof(ReorderPolicy),
                typeof(LocationType), typeof(MaterialSource), typeof(PurchaseOrderReceivingLineStatus), typeof(RouterStatus),
            };
            foreach (Type type in types)
            {
                PropertyInfo description = type.GetProperty("Description");
                // The type name is the failure message, so it names the type that broke. The null
                // check comes first, so a missing property fails here instead of throwing on the
                // next line.
                Assert.True(description != null && description.PropertyType == typeof(string), type.Name);
                // Requiring a ColumnAttribute means the Description that screens bind to is a
                // mapped column of the entity.
                Assert.True(description.GetCustomAttributes(typeof(ColumnAttribute), false).Any(), type.Name);
            }
        }
    }
}
