/*
 * Holds the factory's Sfera session field and SaveOwnFields. SaveOwnFields writes own-field values
 * that have changed into the document's and its positions' Sfera objects, using each field's
 * Symbol as the key. Fields left unchanged are not written, so values already in those objects
 * stay as they are.
 */
namespace elmeTia.Document.Wrapper.Document
{
    using System.Linq;
    using elmeTia.Document.Wrapper.OwnFields;

    public partial class Cl_SferaDocumentFactory
    {
        /// <summary>Sesja Sfery tej fabryki.</summary>
        private elmeTia.Utilities.Sphere.Cl_Sphere vrcSfera;

        /// <summary>
        /// Zmienione pola własne dokumentu i jego pozycji są zapisywane w obiektach Sfery pod swoim symbolem.
        /// </summary>
        private void SaveOwnFields(Cl_SferaDocument vrpDocument)
        {
            // OfType skips any I_OwnField that is not a Cl_SferaOwnField, and only fields with
            // ValueChanged set are written.
            foreach (Cl_SferaOwnField vrlField in vrpDocument.OwnFields.OfType<Cl_SferaOwnField>().Where(vrlField => vrlField.ValueChanged))
            {
                vrpDocument.InsertDocument[vrlField.Symbol] = vrlField.Value;
            }

            // Positions of any other type are skipped, so their own fields are not written.
            foreach (Cl_SferaDocumentPosition vrlPosition in vrpDocument.Positions.OfType<Cl_SferaDocumentPosition>())
            {
                foreach (Cl_SferaOwnField vrlField in vrlPosition.OwnFields.OfType<Cl_SferaOwnField>().Where(vrlField => vrlField.ValueChanged))
                {
                    vrlPosition.InsertPosition[vrlField.Symbol] = vrlField.Value;
                }
            }
        }
    }
}
