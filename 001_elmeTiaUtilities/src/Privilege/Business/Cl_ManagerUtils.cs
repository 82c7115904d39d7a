/*
 * Generic helper that the managers build around one entity and a selector for its int Id property.
 * The selected property drives three steps in order. GetCommand picks the insert or update
 * procedure, SetUserInfo adds matching audit parameters, and AfterSave writes the id returned by
 * the procedure back into the entity through reflection. Both choices read the live property, so
 * they must run before AfterSave changes it.
 */
using System;
using System.Reflection;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Data;

namespace elmeTia.Utilities.Privilege.Business
{
    internal class Cl_ManagerUtils<T> where T : class
    {
        /// <summary>
        /// Property taken from the selector; GetCommand and SetUserInfo read it and AfterSave
        /// writes it.
        /// </summary>
        private readonly PropertyInfo vrcPropertyInfo;

        /// <summary>
        /// T is a reference type, so AfterSave changes the caller's own object.
        /// </summary>
        private readonly T vrcEntity;

        public Cl_ManagerUtils(T vrpEntity,
                               Expression<Func<T, int>> vrpFieldSelector)
        {
            //Save Entity 
            vrcEntity = vrpEntity;

            Expression vrlExpression = vrpFieldSelector;

            // A lambda such as e => e.Id has a MemberExpression as its body. The cast to
            // PropertyInfo assumes that member is a property, so a field selector would fail the
            // cast.
            if (vrlExpression is LambdaExpression)
            {
                vrlExpression = ((LambdaExpression)vrlExpression).Body;
            }

            // The expression should now be a "ExpressionType.MemberAccess"
            switch (vrlExpression.NodeType)
            {
                case ExpressionType.MemberAccess:
                    vrcPropertyInfo = (PropertyInfo)((MemberExpression)(vrlExpression)).Member;

                    break;

                // Any other body, such as e => e.Id + 1, is rejected with
                // InvalidOperationException.
                default:
                    throw new InvalidOperationException();
            }
        }

        public SqlCommand GetCommand(string vrpSaveProcedure, string vrpUpdateProcedure)
        {
            // Ids of 0 or less count as new. Id 0 or -1 returns the save procedure; Id 12 returns
            // the update procedure.
            if (Convert.ToInt32(vrcPropertyInfo.GetValue(vrcEntity, null)) <= 0)
            {
                return new SqlCommand(vrpSaveProcedure);
            }
            else
            {
                return new SqlCommand(vrpUpdateProcedure);
            }
        }

        public void SetUserInfo(string vrpColumnPrefix, SqlCommand vrpCommand)
        {
            // This is the exact complement of the GetCommand test, so both steps agree on insert
            // versus update: an Id above 0 is an update.
            if (Convert.ToInt32(vrcPropertyInfo.GetValue(vrcEntity, null)) > 0)
            {
                //Update
                SqlParameter vrcPr_UserIdUpdate = new SqlParameter(vrpColumnPrefix + "_us_idupd", SqlDbType.Int);
                vrcPr_UserIdUpdate.Direction = ParameterDirection.Input;

                SqlParameter vrcPr_UserNameUpdate = new SqlParameter(vrpColumnPrefix + "_usnameupd", SqlDbType.VarChar);
                vrcPr_UserNameUpdate.Direction = ParameterDirection.Input;

                SqlParameter vrcPr_DateUpdate = new SqlParameter(vrpColumnPrefix + "_dateupd", SqlDbType.DateTime);
                vrcPr_DateUpdate.Direction = ParameterDirection.Input;

                // Audit values come from Cl_ProgramProperties.User and the local clock via
                // DateTime.Now, not from the entity's own audit properties.
                vrcPr_UserIdUpdate.Value = Cl_ProgramProperties.User.Id;
                vrcPr_UserNameUpdate.Value = Cl_ProgramProperties.User.FullName;
                vrcPr_DateUpdate.Value = DateTime.Now;

                vrpCommand.Parameters.Add(vrcPr_UserIdUpdate);
                vrpCommand.Parameters.Add(vrcPr_UserNameUpdate);
                vrpCommand.Parameters.Add(vrcPr_DateUpdate);
            }
            else
            {
                //Save
                SqlParameter vrcPr_UserIdInsert = new SqlParameter(vrpColumnPrefix + "_us_idins", SqlDbType.Int);
                vrcPr_UserIdInsert.Direction = ParameterDirection.Input;

                SqlParameter vrcPr_UserNameInsert = new SqlParameter(vrpColumnPrefix + "_usnameins", SqlDbType.VarChar);
                vrcPr_UserNameInsert.Direction = ParameterDirection.Input;

                SqlParameter vrcPr_DateInsert = new SqlParameter(vrpColumnPrefix + "_dateins", SqlDbType.DateTime);
                vrcPr_DateInsert.Direction = ParameterDirection.Input;

                vrcPr_UserIdInsert.Value = Cl_ProgramProperties.User.Id;
                vrcPr_UserNameInsert.Value = Cl_ProgramProperties.User.FullName;
                vrcPr_DateInsert.Value = DateTime.Now;

                vrpCommand.Parameters.Add(vrcPr_UserIdInsert);
                vrpCommand.Parameters.Add(vrcPr_UserNameInsert);
                vrpCommand.Parameters.Add(vrcPr_DateInsert);
            }
        }
        
        public void AfterSave(SqlParameter vrpIdParam)
        {
            // Convert.ToInt32 turns the parameter's boxed value into the int the property expects;
            // for example, a returned 42 sets Id to 42.
            vrcPropertyInfo.SetValue(vrcEntity, Convert.ToInt32(vrpIdParam.Value), null);
        }
    }
}
