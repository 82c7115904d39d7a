namespace elmeTia.Controls.BaseForms.Utilities.ErrorProvider
{
    public enum E_Validation
    {
        EditValueNull,
        EditValueNullOrZero,
        EditValueLessThanZero,
        EditValueLessOrEqualsZero,
        TextEmpty
    }
}
