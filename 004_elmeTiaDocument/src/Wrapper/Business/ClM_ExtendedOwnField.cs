/*
 * Opens a new Cl_Sphere session on each call and asks its own-field manager for the definitions of
 * one object type. It copies each definition's Id, name and required flag into a
 * ClE_ExtendedOwnField. Each definition object is freed right after it is copied, and the manager
 * is freed in a finally block.
 */
using System;
using System.Collections.Generic;
using elmeTia.Document.Wrapper.Business.Entity;
using elmeTia.Document.Wrapper.Business.Utilities;
using elmeTia.Utilities;
using elmeTia.Utilities.Sphere;

namespace elmeTia.Document.Wrapper.Business
{
    /// <summary>
    /// Definicje pól własnych obiektów ERP, czytane z sesji Sfery programu.
    /// </summary>
    public class ClM_ExtendedOwnField
    {
        /// <summary>Definicje pól własnych obiektu podanego typu (pusta lista, gdy typ ich nie ma).</summary>
        public IEnumerable<ClE_ExtendedOwnField> ExtendedFieldLoad(E_ExtendedOwnFieldType vrpObjectType)
        {
            List<ClE_ExtendedOwnField> vrlList = new List<ClE_ExtendedOwnField>();
            using (Cl_Sphere vrlSfera = new Cl_Sphere(Cl_ProgramProperties.SystemType))
            {
                InsERT.PolaWlasneManager vrlManager = null;
                try
                {
                    vrlManager = vrlSfera.PolaWlasneManager;
                    // The enum value is cast to int to select the object type.
                    foreach (InsERT.PoleWlasne vrlField in vrlManager.Definicje((int)vrpObjectType))
                    {
                        vrlList.Add(new ClE_ExtendedOwnField() { Id = vrlField.Id, Name = Convert.ToString(vrlField.Nazwa), IsRequred = vrlField.Wymagane });
                        // Each definition is released as soon as its values are copied, before the
                        // next one is read.
                        Cl_Sphere.FreeResources(vrlField);
                    }
                }
                finally
                {
                    // Runs even if reading a definition throws, and the using block then disposes
                    // the session.
                    Cl_Sphere.FreeResources(vrlManager);
                }
            }
            return vrlList;
        }
    }
}
