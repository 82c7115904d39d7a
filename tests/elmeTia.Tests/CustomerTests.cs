using System.Windows.Forms;
using elmeTia.Customer.CustomerLookUpEdit.Utilities;
using elmeTia.Customer.CustomerLookUpEdit.View;
using Xunit;

namespace elmeTia.Tests
{
    public class CustomerTests
    {
        /// <summary>
        /// The editor as a form's designer code creates it (its own designer sets EditValue = ""):
        /// an empty value, or text that is no customer id, leaves no value and no text, and no
        /// customer is looked up (that would need SQL Server).
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("Alfa")]
        public void LookUpEdit_EmptyValueIsNoValue(string vrpValue)
        {
            using (Form vrlForm = new Form())
            {
                Cl_CustomerLookUpEdit vrlEdit = new Cl_CustomerLookUpEdit();
                vrlForm.Controls.Add(vrlEdit);
                vrlForm.Show();

                Assert.IsType<Cl_CustomerLookUpEditProperties>(vrlEdit.Properties);
                Assert.Null(vrlEdit.EditValue);

                vrlEdit.EditValue = vrpValue;

                Assert.Null(vrlEdit.EditValue);
                Assert.Equal(string.Empty, vrlEdit.Text);
                Assert.False(vrlEdit.IsPopupOpen);
            }
        }
    }
}
