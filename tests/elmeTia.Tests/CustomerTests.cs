using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;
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

        /// <summary>
        /// The designer registers the editor through the static method named by UserRepositoryItem.
        /// </summary>
        [Fact]
        public void Properties_AttributeNamesTheRegistrationMethod()
        {
            var vrlAttribute = typeof(Cl_CustomerLookUpEditProperties).GetCustomAttribute<UserRepositoryItemAttribute>();
            MethodInfo vrlRegister = typeof(Cl_CustomerLookUpEditProperties).GetMethod(vrlAttribute.RegisterMethodName, BindingFlags.Public | BindingFlags.Static);

            Assert.NotNull(vrlRegister);
            vrlRegister.Invoke(null, null);
            Assert.Equal(typeof(Cl_CustomerLookUpEdit), EditorRegistrationInfo.Default.Editors["CustomerLookUpEdit"].EditorType);
        }
    }
}
