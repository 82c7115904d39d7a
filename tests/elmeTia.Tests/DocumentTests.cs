/*
 * Builds documents, sales chances and stocktaking documents through the factories, saves them, and
 * loads them back through a fresh factory to check that header fields, positions and own fields
 * come back as set. The constructor sets the system type and a new ERP session object in the
 * static Cl_ProgramProperties, and the tests also reach that same session directly through
 * Cl_ProgramProperties.vrsSubiekt. SaveSalesOrder is the shared setup: it stores an order and
 * returns only its id, so each test loads the order through its own factory.
 */
using System.Linq;
using elmeTia.Document.Business;
using elmeTia.Document.Utilities;
using elmeTia.Document.Wrapper.Business.Utilities;
using elmeTia.Document.Wrapper.Document;
using elmeTia.Document.Wrapper.SalesChance;
using elmeTia.Document.Wrapper.Stocktaking;
using elmeTia.SystemInterfaces.Document;
using elmeTia.SystemInterfaces.Stocktaking;
using elmeTia.Utilities;
using elmeTia.Utilities.MultiSystem.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    /// <summary>
    /// The 004 factories as a program calls them, on a fresh ERP session of the InsERT stand-in.
    /// </summary>
    public class DocumentTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so this runs before each one and
        /// every test starts with a newly created session object.
        /// </summary>
        public DocumentTests()
        {
            // Both values are static, so they hold for the whole process until the next test's
            // constructor replaces them.
            Cl_ProgramProperties.SystemType = E_SystemType.Subiekt;
            Cl_ProgramProperties.vrsSubiekt = new InsERT.Subiekt();
        }

        /// <summary>
        /// Stores a sales order for warehouse 3 with one position per product id, remarks "Pilne",
        /// customer 5 and status Reserved, and returns its id. The factory is disposed before the
        /// method returns, so callers load the order through a factory of their own.
        /// </summary>
        private static int SaveSalesOrder(params int[] vrpProductIds)
        {
            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                I_Document vrlOrder = vrlFactory.CreateSalesOrder(3);
                // Positions follow the order of the ids given; with no ids the order is saved
                // without positions.
                foreach (int vrlProductId in vrpProductIds)
                    vrlFactory.AddPositionToDocument(vrlOrder, vrlProductId);
                vrlOrder.Remarks = "Pilne";
                vrlOrder.CustomerId = 5;
                vrlOrder.Status = E_DocumentStatus.Reserved;
                vrlFactory.SaveDocument(vrlOrder);
                // The id is read only after SaveDocument has run.
                return vrlOrder.Id;
            }
        }

        [Fact]
        public void SavedSalesOrderIsLoadedBackById()
        {
            // Two product ids give the two positions counted below.
            int vrlId = SaveSalesOrder(101, 102);

            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                // A second factory loads the order, so the asserts check what was stored rather
                // than the object that was built.
                I_Document vrlOrder = vrlFactory.LoadDocument(vrlId);

                Assert.Equal(vrlId, vrlOrder.Id);
                // 3 is the warehouse that SaveSalesOrder passes to CreateSalesOrder.
                Assert.Equal(3, vrlOrder.WarehouseId);
                Assert.Equal(2, vrlOrder.Positions.Count());
                Assert.Equal("Pilne", vrlOrder.Remarks);
                Assert.Equal(5, vrlOrder.CustomerId);
                Assert.Equal(E_DocumentStatus.Reserved, vrlOrder.Status);
            }
        }

        [Fact]
        public void PositionIsAddedToAndRemovedFromLoadedDocument()
        {
            int vrlId = SaveSalesOrder(101, 102);

            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                I_Document vrlOrder = vrlFactory.LoadDocument(vrlId);
                // The loaded order has 2 positions; adding product 103 makes 3.
                I_DocumentPosition vrlAdded = vrlFactory.AddPositionToDocument(vrlOrder, 103);
                Assert.Equal(3, vrlOrder.Positions.Count());

                // One stored position and the newly added one are removed: 3 − 2 = 1, so one of
                // the two original positions remains.
                vrlFactory.RemovePositionFromDocument(vrlOrder, vrlOrder.Positions.First());
                vrlFactory.RemovePositionFromDocument(vrlOrder, vrlAdded);
                Assert.Single(vrlOrder.Positions);
                vrlFactory.SaveDocument(vrlOrder);

                // Loading again after the save shows that the removals were stored and not only
                // applied to the object in memory.
                Assert.Single(vrlFactory.LoadDocument(vrlId).Positions);
            }
        }

        [Fact]
        public void OwnFieldIsWrittenAndReadBack()
        {
            // A required own field "Priorytet" is registered for the sales order type before any
            // order exists, so the order created below is expected to carry exactly this one field
            // and Single finds it.
            Cl_ProgramProperties.vrsSubiekt.PolaWlasneManager.Dodaj((int)E_ExtendedOwnFieldType.ZamowienieOdKlienta, "Priorytet", true);
            int vrlId;
            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                // No warehouse is passed here, unlike in SaveSalesOrder.
                I_Document vrlOrder = vrlFactory.CreateSalesOrder();
                var vrlField = vrlOrder.OwnFields.Single();
                Assert.Equal("Priorytet", vrlField.Symbol);
                Assert.True(vrlField.IsRequired);

                vrlField.Value = "wysoki";
                vrlFactory.SaveDocument(vrlOrder);
                vrlId = vrlOrder.Id;
            }

            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                // The field is picked by its symbol, so this passes even if the loaded document
                // carries further own fields.
                Assert.Equal("wysoki", vrlFactory.LoadDocument(vrlId).OwnFields.Single(f => f.Symbol == "Priorytet").Value);
            }
        }

        [Fact]
        public void TransferOrderTakesBothWarehouses()
        {
            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                // Source warehouse 1 and destination 2 come back through the two warehouse
                // properties, and the document type is InternalIssue.
                I_Document vrlOrder = vrlFactory.CreateTransferOrder(1, 2);

                Assert.Equal(E_DocumentType.InternalIssue, vrlOrder.DocumentType);
                Assert.Equal(1, vrlOrder.SourceWarehouseId);
                Assert.Equal(2, vrlOrder.DestinationWarehouseId);
            }
        }

        [Fact]
        public void DocumentOnSharedSessionIsSavedAndLoadedBackAndSessionWarehouseRestored()
        {
            int vrlId;
            // The document object is created directly rather than through a factory; 2 is the
            // warehouse that the sending warehouse id is later checked against.
            using (var vrlDocument = new Cl_Document(E_Type.ZK, E_SubType.No, 2, false))
            {
                Assert.NotNull(vrlDocument.AddPosition(101, 3m, "szt."));
                vrlDocument.Save(false);
                vrlId = (int)vrlDocument.Document.Identyfikator;
                // While the document for warehouse 2 is open, the session's own warehouse reads 1.
                // The test then sets it to 4 inside the block.
                Assert.Equal(1, System.Convert.ToInt32(Cl_ProgramProperties.vrsSubiekt.MagazynId));
                Cl_ProgramProperties.vrsSubiekt.MagazynId = 4;
            }
            // After disposal the session still holds 4, the value set inside the block, so
            // disposing does not overwrite it.
            Assert.Equal(4, System.Convert.ToInt32(Cl_ProgramProperties.vrsSubiekt.MagazynId));

            using (var vrlDocument = new Cl_Document(vrlId, false))
            {
                // One position is expected: the one added by AddPosition before the save.
                Assert.Equal(1, vrlDocument.Document.Pozycje.Liczba);
                Assert.Equal(2, System.Convert.ToInt32(vrlDocument.Document.MagazynNadawczyId));
            }
        }

        [Fact]
        public void SalesChanceKeepsItsOfferPositions()
        {
            using (var vrlFactory = new Cl_SferaSalesChanceFactory())
            {
                var vrlChance = vrlFactory.CreateSalesChance();
                // Scenario 2 and stage 4 are checked again after loading.
                vrlChance.ScenarioId = 2;
                vrlChance.StageId = 4;
                vrlFactory.AddPositionToSalesChance(vrlChance, 101);
                var vrlSecond = vrlFactory.AddPositionToSalesChance(vrlChance, 102);
                vrlFactory.SaveSalesChance(vrlChance);

                var vrlLoaded = vrlFactory.LoadSalesChance(vrlChance.Id);
                Assert.Equal(2, vrlLoaded.ScenarioId);
                Assert.Equal(4, vrlLoaded.StageId);
                Assert.Equal(2, vrlLoaded.Offer.Positions.Count());

                // The last of the two offer positions is removed, and after saving and loading one
                // remains.
                vrlFactory.RemovePositionFromSalesChance(vrlLoaded, vrlLoaded.Offer.Positions.Last());
                vrlFactory.SaveSalesChance(vrlLoaded);
                Assert.Single(vrlFactory.LoadSalesChance(vrlChance.Id).Offer.Positions);
            }
        }

        [Fact]
        public void StocktakingDocumentKeepsItsPositions()
        {
            using (var vrlFactory = new Cl_SferaStocktakingDocumentFactory())
            {
                // Creates a partial stocktaking document for warehouse 4. Only the first
                // position's id is kept; the second position object is kept so that it can be
                // changed before the save.
                I_StocktakingDocument vrlDocument = vrlFactory.CreatePartialStocktakingDocument(4);
                int vrlFirstId = vrlFactory.AddPositionToPartialStocktakingDocument(vrlDocument, 101).Id;
                var vrlSecond = vrlFactory.AddPositionToPartialStocktakingDocument(vrlDocument, 102);
                // Quantity and price are set after the position is added but before the save, and
                // the last two asserts expect them back after loading.
                vrlSecond.QuantityOnWarehouse = 7.5m;
                vrlSecond.Price = 12.30m;
                vrlFactory.SavePartialStocktakingDocument(vrlDocument);

                I_StocktakingDocument vrlLoaded = vrlFactory.LoadPartialStocktakingDocument(vrlDocument.Id);
                Assert.Equal(4, vrlLoaded.WarehouseId);
                Assert.Equal(E_StocktakingDocumentStatus.Stocktaking, vrlLoaded.Status);
                // Positions come back in the order they were added, numbered 1 and 2. Their ids
                // differ and match the ids the positions had before the save.
                Assert.Equal(new[] { 101, 102 }, vrlLoaded.Positions.Select(p => p.SystemProductId));
                Assert.Equal(new[] { 1, 2 }, vrlLoaded.Positions.Select(p => p.No));
                Assert.NotEqual(vrlFirstId, vrlSecond.Id);
                Assert.Equal(new[] { vrlFirstId, vrlSecond.Id }, vrlLoaded.Positions.Select(p => p.Id));
                Assert.Equal(7.5m, vrlLoaded.Positions.Last().QuantityOnWarehouse);
                Assert.Equal(12.30m, vrlLoaded.Positions.Last().Price);
            }
        }

        [Fact]
        public void ShowAndBaseOnReadTheLinesWithoutDoubling()
        {
            // The base order has two lines, products 101 and 102.
            int vrlBaseId = SaveSalesOrder(101, 102);

            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                I_Document vrlOrder = vrlFactory.CreateSalesOrder(3);
                vrlFactory.AddPositionToDocument(vrlOrder, 103);
                // Showing an unsaved order with one line still leaves one line, so showing reads
                // the lines without adding copies.
                vrlFactory.ShowDocument(vrlOrder, false);
                Assert.Single(vrlOrder.Positions);

                // Basing the order on the two-line order adds its lines: 1 + 2 = 3.
                vrlFactory.BasedOnAnotherDocument(vrlOrder, vrlBaseId);
                Assert.Equal(3, vrlOrder.Positions.Count());

                // This document is made with DodajKFS directly on the session, without the
                // factory, and gets one line for product 101.
                InsERT.SuDokument vrlReturn = Cl_ProgramProperties.vrsSubiekt.SuDokumentyManager.DodajKFS();
                vrlReturn.Pozycje.Dodaj(101);
                vrlReturn.Zapisz();
                I_Document vrlLoaded = vrlFactory.LoadDocument((int)vrlReturn.Identyfikator);
                vrlFactory.ShowDocument(vrlLoaded, false);
                // The line type is compared by name only; after loading and showing, the single
                // line is expected to be Cl_SferaInvoiceReturnLine.
                Assert.Equal("Cl_SferaInvoiceReturnLine", vrlLoaded.Positions.Single().GetType().Name);
            }
        }

        [Fact]
        public void AddPositionRejectsUnsupportedTypeAndLetsOtherFailuresThrough()
        {
            using (var vrlCorrection = new Cl_Document(E_Type.KFS, E_SubType.No, 2, false))
            {
                // For type KFS, AddPosition throws NotImplementedException on a new document, and
                // the nested block expects the same after the document is saved and opened by id.
                Assert.Throws<System.NotImplementedException>(() => vrlCorrection.AddPosition(101, 1m, "szt."));
                vrlCorrection.Save(false);
                using (var vrlLoaded = new Cl_Document((int)vrlCorrection.Document.Identyfikator, false))
                    Assert.Throws<System.NotImplementedException>(() => vrlLoaded.AddPosition(101, 1m, "szt."));
            }

            var vrlOrder = new Cl_Document(E_Type.ZK, E_SubType.No, 2, false);
            vrlOrder.Delete();
            // After Delete, AddPosition is expected to throw NullReferenceException, so this
            // failure reaches the caller as it is and is not turned into NotImplementedException.
            Assert.Throws<System.NullReferenceException>(() => vrlOrder.AddPosition(101, 1m, "szt."));
        }

        [Fact]
        public void ReceiveNoteTakesLinesAndIsLoadedBackWithThem()
        {
            int vrlId;
            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                // A receive note for warehouse 2 with one line for product 101 is saved and then
                // loaded through a second factory.
                I_Document vrlNote = vrlFactory.CreateReceiveNote(2);
                vrlFactory.AddPositionToDocument(vrlNote, 101);
                vrlFactory.SaveDocument(vrlNote);
                vrlId = vrlNote.Id;
            }

            using (var vrlFactory = new Cl_SferaDocumentFactory())
            {
                Assert.Single(vrlFactory.LoadDocument(vrlId).Positions);
            }
        }
    }
}
