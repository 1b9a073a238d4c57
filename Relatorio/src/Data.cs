/*
 * Keeps seven in-memory row lists and defines the nested row classes that fill them. A caller
 * creates a Data instance, builds each row through its class's positional constructor, sets any
 * further properties afterwards, and then either adds the row to the list a getter returns or
 * replaces that whole list through the setter. No class here computes, validates or converts
 * anything: every property reads and writes only its own backing field, so each value comes out
 * exactly as it went in. Lists and rows are reference types, so anyone holding one of them sees
 * changes made through another reference.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Relatorio
{
    /// <summary>
    /// Holds one list per report data source; the report engine reads each public list property as
    /// a data source.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Every list starts empty rather than null, so a report bound to a source that was never
        /// filled gets zero rows.
        /// </summary>
        List<TituloItem> tituloItems = new List<TituloItem>();
        /// <summary>
        /// Backs PessoaInterna. The getter hands out this same object, so a caller can fill the
        /// source with repeated Add calls on the returned list and never use the setter.
        /// </summary>
        List<PessoaInternaItem> pessoasinternasItems = new List<PessoaInternaItem>();
        /// <summary>
        /// Backs PessoaExterna. Rows accumulate in the order they are added, and nothing here
        /// removes duplicates, so adding the same PessoaExternaItem twice gives two entries that
        /// point to one object.
        /// </summary>
        List<PessoaExternaItem> pessoasexternasItems = new List<PessoaExternaItem>();
        /// <summary>
        /// Backs VeiculoInterno. List&lt;T&gt; keeps insertion order, so any code that enumerates
        /// this list gets rows in the order they were added, not sorted by any column.
        /// </summary>
        List<VeiculoInternoItem> veiculosinternosItems = new List<VeiculoInternoItem>();
        /// <summary>
        /// Backs VeiculoExterno. Each Data instance creates its own lists, so two Data objects
        /// share rows only if a caller assigns the same list to both through the setters.
        /// </summary>
        List<VeiculoExternoItem> veiculosexternosItems = new List<VeiculoExternoItem>();
        /// <summary>
        /// Backs PessoaAcessoHistorico. Every event row is held in memory at once, so memory use
        /// grows in step with the number of events a caller loads before the data is consumed.
        /// </summary>
        List<PessoaAcessoHistoricoItem> pessoaacessohistoricoItems = new List<PessoaAcessoHistoricoItem>();
        /// <summary>
        /// Backs PessoaIdentificacao, the widest row type in this class; each entry carries
        /// thirty-six string columns.
        /// </summary>
        List<PessoaIdentificacaoItem> pessoaidentificacaoItems = new List<PessoaIdentificacaoItem>();

        /// <summary>
        /// The setter replaces the list outright and stores whatever it is given, null included, so
        /// the getter can return null after a set.
        /// </summary>
        public List<TituloItem> Titulo
        {
            // Returns the stored reference itself, not a copy. Clearing, sorting or adding to the
            // returned list therefore changes what every later reader of Titulo sees.
            get
            {
                return tituloItems;
            }
            set
            {
                // After this assignment the previous list can no longer be reached through this
                // object. Rows that other code later adds to that old list will not appear through
                // Titulo.
                tituloItems = value;
            }
        }
        
        /// <summary>
        /// Rows here come from a constructor that fills only part of a wide row. Any consumer of
        /// this list must expect null strings and 0 ids in the remaining columns unless the caller
        /// assigned them after construction.
        /// </summary>
        public List<PessoaInternaItem> PessoaInterna
        {
            get
            {
                return pessoasinternasItems;
            }
            set
            {
                pessoasinternasItems = value;
            }
        }
        /// <summary>
        /// Same pass-through pattern as Titulo: the getter shares the list and the setter replaces
        /// it whole, with no copying, sorting or filtering in between.
        /// </summary>
        public List<PessoaExternaItem> PessoaExterna
        {
            get
            {
                return pessoasexternasItems;
            }
            set
            {
                pessoasexternasItems = value;
            }
        }

        /// <summary>
        /// Pass-through over veiculosinternosItems. Assigning a new empty list here gives the
        /// source zero rows, just as the initial state does, but it also detaches the list any
        /// caller is still holding.
        /// </summary>
        public List<VeiculoInternoItem> VeiculoInterno
        {
            get
            {
                return veiculosinternosItems;
            }
            set
            {
                veiculosinternosItems = value;
            }
        }
        /// <summary>
        /// Pass-through over veiculosexternosItems. Its rows expose their complement column under a
        /// property name ending in VeiculoInterno, and that is the name any code that binds this
        /// source must use.
        /// </summary>
        public List<VeiculoExternoItem> VeiculoExterno
        {
            get
            {
                return veiculosexternosItems;
            }
            set
            {
                veiculosexternosItems = value;
            }
        }
        
        /// <summary>
        /// Pass-through over pessoaacessohistoricoItems. Its rows keep date and time as text, so
        /// any ordering of this list by time has to be done by the caller, either before filling it
        /// or on the list returned here.
        /// </summary>
        public List<PessoaAcessoHistoricoItem> PessoaAcessoHistorico
        {
            get
            {
                return pessoaacessohistoricoItems;
            }
            set
            {
                pessoaacessohistoricoItems = value;
            }
        }
        /// <summary>
        /// Pass-through over pessoaidentificacaoItems. Like the others it accepts null, and after
        /// that a caller that calls Add on the getter's result gets a NullReferenceException.
        /// </summary>
        public List<PessoaIdentificacaoItem> PessoaIdentificacao
        {
            get
            {
                return pessoaidentificacaoItems;
            }
            set
            {
                pessoaidentificacaoItems = value;
            }
        }
        

        /// <summary>
        /// Thirty free-form text slots for report titles; the meaning of each slot is set by the
        /// report layout that reads it, not here.
        /// </summary>
        public class TituloItem
        {
            /// <summary>
            /// Backing fields for the thirty slots, grouped in fives. None has an initializer, so a
            /// slot that receives null from the constructor stays null and does not become an empty
            /// string.
            /// </summary>
            string _info01;
            string _info02;
            string _info03;
            string _info04;
            string _info05;

            string _info06;
            string _info07;
            string _info08;
            string _info09;
            string _info10;

            string _info11;
            string _info12;
            string _info13;
            string _info14;
            string _info15;

            string _info16;
            string _info17;
            string _info18;
            string _info19;
            string _info20;

            string _info21;
            string _info22;
            string _info23;
            string _info24;
            string _info25;

            /// <summary>
            /// Slots 26 to 30 end the set. A thirty-first slot would need a new field, a new
            /// property and a new constructor parameter, and every existing constructor call would
            /// then have to pass one more argument.
            /// </summary>
            string _info26;
            string _info27;
            string _info28;
            string _info29;
            string _info30;

            /// <summary>
            /// Each property reads and writes only its own field, Info01 with _info01 through
            /// Info30 with _info30, so no slot is derived from another or checked against another.
            /// </summary>
            public string Info01 { get { return _info01; } set { _info01 = value; } }
            public string Info02 { get { return _info02; } set { _info02 = value; } }
            public string Info03 { get { return _info03; } set { _info03 = value; } }
            public string Info04 { get { return _info04; } set { _info04 = value; } }
            public string Info05 { get { return _info05; } set { _info05 = value; } }
            public string Info06 { get { return _info06; } set { _info06 = value; } }
            public string Info07 { get { return _info07; } set { _info07 = value; } }
            public string Info08 { get { return _info08; } set { _info08 = value; } }
            public string Info09 { get { return _info09; } set { _info09 = value; } }
            public string Info10 { get { return _info10; } set { _info10 = value; } }
            public string Info11 { get { return _info11; } set { _info11 = value; } }
            public string Info12 { get { return _info12; } set { _info12 = value; } }
            public string Info13 { get { return _info13; } set { _info13 = value; } }
            public string Info14 { get { return _info14; } set { _info14 = value; } }
            public string Info15 { get { return _info15; } set { _info15 = value; } }
            public string Info16 { get { return _info16; } set { _info16 = value; } }
            public string Info17 { get { return _info17; } set { _info17 = value; } }
            public string Info18 { get { return _info18; } set { _info18 = value; } }
            public string Info19 { get { return _info19; } set { _info19 = value; } }
            public string Info20 { get { return _info20; } set { _info20 = value; } }
            public string Info21 { get { return _info21; } set { _info21 = value; } }
            public string Info22 { get { return _info22; } set { _info22 = value; } }
            public string Info23 { get { return _info23; } set { _info23 = value; } }
            public string Info24 { get { return _info24; } set { _info24 = value; } }
            public string Info25 { get { return _info25; } set { _info25 = value; } }
            public string Info26 { get { return _info26; } set { _info26 = value; } }
            public string Info27 { get { return _info27; } set { _info27 = value; } }
            public string Info28 { get { return _info28; } set { _info28 = value; } }
            public string Info29 { get { return _info29; } set { _info29 = value; } }
            public string Info30 { get { return _info30; } set { _info30 = value; } }

            /// <summary>
            /// Parameters are positional, so the first argument lands in Info01 and the thirtieth
            /// in Info30; swapping two arguments moves text between slots without any compile
            /// error.
            /// </summary>
            public TituloItem(string _info01, string _info02, string _info03, string _info04, string _info05,
                string _info06, string _info07, string _info08, string _info09, string _info10,
                string _info11, string _info12, string _info13, string _info14, string _info15,
                string _info16, string _info17, string _info18, string _info19, string _info20,
                string _info21, string _info22, string _info23, string _info24, string _info25,
                string _info26, string _info27, string _info28, string _info29, string _info30)
            {
                // Inside this constructor the parameter names are the same as the field names and
                // so hide the fields. Each right-hand side is therefore the argument, and each
                // left-hand side goes through the property into the field.
                Info01 = _info01; Info02 = _info02; Info03 = _info03; Info04 = _info04; Info05 = _info05;
                Info06 = _info06; Info07 = _info07; Info08 = _info08; Info09 = _info09; Info10 = _info10;
                Info11 = _info11; Info12 = _info12; Info13 = _info13; Info14 = _info14; Info15 = _info15;
                // Slot 16 onward keeps the same one-to-one mapping. For example, if the sixteenth
                // argument is "X", both Info16 and _info16 hold "X" after construction, and every
                // other slot is unaffected.
                Info16= _info16; Info17 = _info17; Info18 = _info18; Info19 = _info19; Info20 = _info20;
                Info21 = _info21; Info22 = _info22; Info23 = _info23; Info24 = _info24; Info25 = _info25;
                Info26 = _info26; Info27 = _info27; Info28 = _info28; Info29 = _info29; Info30 = _info30;
            }
        }

        /// <summary>
        /// One row per internal staff member, with far more properties than the constructor fills.
        /// </summary>
        public class PessoaInternaItem
        {
            /// <summary>
            /// The id fields are ints, so unlike the strings they cannot be null. An id that was
            /// never assigned reads as 0, which looks the same as an id whose real value is 0.
            /// </summary>
            int _idpessoainterna;
            int _idunidadepessoainterna;
            string _unidadepessoainterna;
            string _nomepessoainterna;
            string _apelidopessoainterna;
            string _classepessoainterna;
            /// <summary>
            /// Document, registration and the code fields after them are all strings, so leading
            /// zeros, letters or punctuation stay as given; nothing here turns them into numbers.
            /// </summary>
            string _documentopessoainterna;
            string _matriculapessoainterna;
            string _pispessoainterna;
            string _cppsnumeropessoainterna;
            string _cppsseriepessoainterna;
            string _cbopessoainterna;
            /// <summary>
            /// Dates in this row are strings in whatever format the caller supplies. Nothing
            /// parses, validates or compares them, so an empty string and a malformed date are both
            /// stored exactly as given.
            /// </summary>
            string _dataadmissaopessoainterna;
            string _datademissaopessoainterna;
            string _cargopessoainterna;
            string _deptopessoainterna;
            string _localpessoainterna;
            /// <summary>
            /// Two office phone slots and one office e-mail slot. The constructor fills all three,
            /// as its eighth, ninth and tenth arguments.
            /// </summary>
            string _foneoffice1pessoainterna;
            string _foneoffice2pessoainterna;
            string _emailofficepessoainterna;
            /// <summary>
            /// The fields from _enderecopessoainterna down to _emailparticularpessoainterna are
            /// never set by the constructor. They read as null unless a caller assigns their
            /// properties after construction.
            /// </summary>
            string _enderecopessoainterna;
            string _numrespessoainterna;
            string _ceppessoainterna;
            string _bairropessoainterna;
            string _cidadepessoainterna;
            string _estadopessoainterna;
            string _foneparticular1pessoainterna;
            string _foneparticular2pessoainterna;
            string _emailparticularpessoainterna;
            string _datanascpessoainterna;
            string _reghabilitacaopessoainterna;
            string _cathabilitacaopessoainterna;
            string _valhabilitacaopessoainterna;
            /// <summary>
            /// The int fields default to 0 and the string and byte[] fields to null until a setter
            /// assigns them.
            /// </summary>
            int _creditoacessopessoainterna;
            string _centrocustopessoainterna;
            /// <summary>
            /// Each Inicial/Final pair is two unrelated strings. Nothing checks that one comes
            /// before the other, and the constructor sets none of them.
            /// </summary>
            string _datainicialferiaspessoainterna;
            string _datafinalferiaspessoainterna;
            string _datainicialafastpessoainterna;
            string _datafinalafastpessoainterna;
            string _datainicialexamepessoainterna;
            string _datafinalexamepessoainterna;
            /// <summary>
            /// Of the three complement fields, the constructor fills only the first, as its twelfth
            /// argument. Complemento2 and Complemento3 stay null unless they are set later.
            /// </summary>
            string _complemento1pessoainterna;
            string _complemento2pessoainterna;
            string _complemento3pessoainterna;
            /// <summary>
            /// Both the number and the mask are filled by the constructor, as its thirteenth and
            /// fourteenth arguments. Both are strings, so swapping the two arguments would move
            /// each value into the other column without a compile error.
            /// </summary>
            string _numeroidpessoainterna;
            string _mascaraidpessoainterna;
            string _senhapessoainterna;
            /// <summary>
            /// Ten numbered string slots instead of an array or list, so code that has to walk all
            /// of them must name each property in turn. The constructor sets none of them.
            /// </summary>
            string _nivelacesso1pessoainterna;
            string _nivelacesso2pessoainterna;
            string _nivelacesso3pessoainterna;
            string _nivelacesso4pessoainterna;
            string _nivelacesso5pessoainterna;
            string _nivelacesso6pessoainterna;
            string _nivelacesso7pessoainterna;
            string _nivelacesso8pessoainterna;
            string _nivelacesso9pessoainterna;
            string _nivelacesso10pessoainterna;
            /// <summary>
            /// This identifier is a string, unlike the int ids, so it can hold a non-numeric value
            /// and defaults to null rather than 0.
            /// </summary>
            string _idempregadorpessoainterna;
            string _nivelmarcacaopessoainterna;
            string _biometriapessoainterna;
            string _validabiometriapessoainterna;
            string _duploacessopessoainterna;
            string _tempopassagempessoainterna;
            string _confirmaacessopessoainterna;
            string _autorizavisitapessoainterna;
            string _inforecepcaopessoainterna;
            string _computadoroficialpessoainterna;
            string _computadorapoiopessoainterna;
            /// <summary>
            /// The fourth int field. Like IdPessoaInterna it defaults to 0, and the constructor
            /// never sets it.
            /// </summary>
            int _idsupervisorpessoainterna;
            string _statuspessoainterna;
            /// <summary>
            /// The photo is held as a raw byte array.
            /// </summary>
            byte[] _imagemfotopessoainterna;
            /// <summary>
            /// Its property, DataCadastro, is the only one in this class without the PessoaInterna
            /// suffix, so code that binds columns by name must use that shorter name.
            /// </summary>
            string _datacadastro;

            /// <summary>
            /// Each public property name is the name the report engine sees, so renaming one
            /// changes what a report bound to it finds.
            /// </summary>
            public int IdPessoaInterna { get { return _idpessoainterna; } set { _idpessoainterna = value; } }
            /// <summary>
            /// IdUnidadePessoaInterna and UnidadePessoaInterna are separate values. The constructor
            /// sets the string one and leaves the int one at 0, and nothing keeps the two in step.
            /// </summary>
            public int IdUnidadePessoaInterna { get { return _idunidadepessoainterna; } set { _idunidadepessoainterna = value; } }
            public string UnidadePessoaInterna { get { return _unidadepessoainterna; } set { _unidadepessoainterna = value; } }
            public string NomePessoaInterna { get { return _nomepessoainterna; } set { _nomepessoainterna = value; } }
            public string ApelidoPessoaInterna { get { return _apelidopessoainterna; } set { _apelidopessoainterna = value; } }
            public string ClassePessoaInterna { get { return _classepessoainterna; } set { _classepessoainterna = value; } }
            public string DocumentoPessoaInterna { get { return _documentopessoainterna; } set { _documentopessoainterna = value; } }
            public string MatriculaPessoaInterna { get { return _matriculapessoainterna; } set { _matriculapessoainterna = value; } }
            public string PISPessoaInterna { get { return _pispessoainterna; } set { _pispessoainterna = value; } }
            public string CPPSNumeroPessoaInterna { get { return _cppsnumeropessoainterna; } set { _cppsnumeropessoainterna = value; } }
            public string CPPSSeriePessoaInterna { get { return _cppsseriepessoainterna; } set { _cppsseriepessoainterna = value; } }
            public string CBOPessoaInterna { get { return _cbopessoainterna; } set { _cbopessoainterna = value; } }
            public string DataAdmissaoPessoaInterna { get { return _dataadmissaopessoainterna; } set { _dataadmissaopessoainterna = value; } }
            public string DataDemissaoPessoaInterna { get { return _datademissaopessoainterna; } set { _datademissaopessoainterna = value; } }
            public string CargoPessoaInterna { get { return _cargopessoainterna; } set { _cargopessoainterna = value; } }
            public string DeptoPessoaInterna { get { return _deptopessoainterna; } set { _deptopessoainterna = value; } }
            public string LocalPessoaInterna { get { return _localpessoainterna; } set { _localpessoainterna = value; } }
            public string FoneOffice1PessoaInterna { get { return _foneoffice1pessoainterna; } set { _foneoffice1pessoainterna = value; } }
            public string FoneOffice2PessoaInterna { get { return _foneoffice2pessoainterna; } set { _foneoffice2pessoainterna = value; } }
            public string EmailOfficePessoaInterna { get { return _emailofficepessoainterna; } set { _emailofficepessoainterna = value; } }
            public string EnderecoPessoaInterna { get { return _enderecopessoainterna; } set { _enderecopessoainterna = value; } }
            public string NumResPessoaInterna { get { return _numrespessoainterna; } set { _numrespessoainterna = value; } }
            public string CEPPessoaInterna { get { return _ceppessoainterna; } set { _ceppessoainterna = value; } }
            public string BairroPessoaInterna { get { return _bairropessoainterna; } set { _bairropessoainterna = value; } }
            public string CidadePessoaInterna { get { return _cidadepessoainterna; } set { _cidadepessoainterna = value; } }
            public string EstadoPessoaInterna { get { return _estadopessoainterna; } set { _estadopessoainterna = value; } }
            public string FoneParticular1PessoaInterna { get { return _foneparticular1pessoainterna; } set { _foneparticular1pessoainterna = value; } }
            public string FoneParticular2PessoaInterna { get { return _foneparticular2pessoainterna; } set { _foneparticular2pessoainterna = value; } }
            public string EmailParticularPessoaInterna { get { return _emailparticularpessoainterna; } set { _emailparticularpessoainterna = value; } }
            public string DataNascPessoaInterna { get { return _datanascpessoainterna; } set { _datanascpessoainterna = value; } }
            public string RegHabilitacaoPessoaInterna { get { return _reghabilitacaopessoainterna; } set { _reghabilitacaopessoainterna = value; } }
            public string CatHabilitacaoPessoaInterna { get { return _cathabilitacaopessoainterna; } set { _cathabilitacaopessoainterna = value; } }
            public string ValHabilitacaoPessoaInterna { get { return _valhabilitacaopessoainterna; } set { _valhabilitacaopessoainterna = value; } }
            /// <summary>
            /// The only int among the middle columns. A caller that leaves it unset reads 0, not
            /// null, so a blank and a real zero cannot be told apart.
            /// </summary>
            public int CreditoAcessoPessoaInterna { get { return _creditoacessopessoainterna; } set { _creditoacessopessoainterna = value; } }
            public string CentroCustoPessoaInterna { get { return _centrocustopessoainterna; } set { _centrocustopessoainterna = value; } }
            public string DataInicialFeriasPessoaInterna { get { return _datainicialferiaspessoainterna; } set { _datainicialferiaspessoainterna = value; } }
            public string DataFinalFeriasPessoaInterna { get { return _datafinalferiaspessoainterna; } set { _datafinalferiaspessoainterna = value; } }
            public string DataInicialAfastPessoaInterna { get { return _datainicialafastpessoainterna; } set { _datainicialafastpessoainterna = value; } }
            public string DataFinalAfastPessoaInterna { get { return _datafinalafastpessoainterna; } set { _datafinalafastpessoainterna = value; } }
            public string DataInicialExamePessoaInterna { get { return _datainicialexamepessoainterna; } set { _datainicialexamepessoainterna = value; } }
            public string DataFinalExamePessoaInterna { get { return _datafinalexamepessoainterna; } set { _datafinalexamepessoainterna = value; } }
            public string Complemento1PessoaInterna { get { return _complemento1pessoainterna; } set { _complemento1pessoainterna = value; } }
            public string Complemento2PessoaInterna { get { return _complemento2pessoainterna; } set { _complemento2pessoainterna = value; } }
            public string Complemento3PessoaInterna { get { return _complemento3pessoainterna; } set { _complemento3pessoainterna = value; } }
            public string NumeroIDPessoaInterna { get { return _numeroidpessoainterna; } set { _numeroidpessoainterna = value; } }
            public string MascaraIDPessoaInterna { get { return _mascaraidpessoainterna; } set { _mascaraidpessoainterna = value; } }
            public string SenhaPessoaInterna { get { return _senhapessoainterna; } set { _senhapessoainterna = value; } }
            public string NivelAcesso1PessoaInterna { get { return _nivelacesso1pessoainterna; } set { _nivelacesso1pessoainterna = value; } }
            public string NivelAcesso2PessoaInterna { get { return _nivelacesso2pessoainterna; } set { _nivelacesso2pessoainterna = value; } }
            public string NivelAcesso3PessoaInterna { get { return _nivelacesso3pessoainterna; } set { _nivelacesso3pessoainterna = value; } }
            public string NivelAcesso4PessoaInterna { get { return _nivelacesso4pessoainterna; } set { _nivelacesso4pessoainterna = value; } }
            public string NivelAcesso5PessoaInterna { get { return _nivelacesso5pessoainterna; } set { _nivelacesso5pessoainterna = value; } }
            public string NivelAcesso6PessoaInterna { get { return _nivelacesso6pessoainterna; } set { _nivelacesso6pessoainterna = value; } }
            public string NivelAcesso7PessoaInterna { get { return _nivelacesso7pessoainterna; } set { _nivelacesso7pessoainterna = value; } }
            public string NivelAcesso8PessoaInterna { get { return _nivelacesso8pessoainterna; } set { _nivelacesso8pessoainterna = value; } }
            public string NivelAcesso9PessoaInterna { get { return _nivelacesso9pessoainterna; } set { _nivelacesso9pessoainterna = value; } }
            public string NivelAcesso10PessoaInterna { get { return _nivelacesso10pessoainterna; } set { _nivelacesso10pessoainterna = value; } }
            public string IdEmpregadorPessoaInterna { get { return _idempregadorpessoainterna; } set { _idempregadorpessoainterna = value; } }
            public string NivelMarcacaoPessoaInterna { get { return _nivelmarcacaopessoainterna; } set { _nivelmarcacaopessoainterna = value; } }
            public string BiometriaPessoaInterna { get { return _biometriapessoainterna; } set { _biometriapessoainterna = value; } }
            public string ValidaBiometriaPessoaInterna { get { return _validabiometriapessoainterna; } set { _validabiometriapessoainterna = value; } }
            public string DuploAcessoPessoaInterna { get { return _duploacessopessoainterna; } set { _duploacessopessoainterna = value; } }
            public string TempoPassagemPessoaInterna { get { return _tempopassagempessoainterna; } set { _tempopassagempessoainterna = value; } }
            public string ConfirmaAcessoPessoaInterna { get { return _confirmaacessopessoainterna; } set { _confirmaacessopessoainterna = value; } }
            public string AutorizaVisitaPessoaInterna { get { return _autorizavisitapessoainterna; } set { _autorizavisitapessoainterna = value; } }
            public string InfoRecepcaoPessoaInterna { get { return _inforecepcaopessoainterna; } set { _inforecepcaopessoainterna = value; } }
            public string ComputadorOficialPessoaInterna { get { return _computadoroficialpessoainterna; } set { _computadoroficialpessoainterna = value; } }
            public string ComputadorApoioPessoaInterna { get { return _computadorapoiopessoainterna; } set { _computadorapoiopessoainterna = value; } }
            public int IdSupervisorPessoaInterna { get { return _idsupervisorpessoainterna; } set { _idsupervisorpessoainterna = value; } }
            public string StatusPessoaInterna { get { return _statuspessoainterna; } set { _statuspessoainterna = value; } }
            /// <summary>
            /// The getter returns the array reference itself, so writing into the returned bytes
            /// changes this row's photo. The setter likewise keeps the caller's array without
            /// copying it, so later changes the caller makes to that array show up here.
            /// </summary>
            public byte[] ImagemFotoPessoaInterna { get { return _imagemfotopessoainterna; } set { _imagemfotopessoainterna = value; } }
            public string DataCadastro { get { return _datacadastro; } set { _datacadastro = value; } }

            /// <summary>
            /// Fills only sixteen of the properties. IdPessoaInterna, IdUnidadePessoaInterna,
            /// CreditoAcessoPessoaInterna and IdSupervisorPessoaInterna stay 0, and every other
            /// string stays null, unless set afterwards.
            /// </summary>
            public PessoaInternaItem(string _nomepessoainterna,
                string _unidadepessoainterna, string _classepessoainterna, string _documentopessoainterna, string _matriculapessoainterna,
                string _deptopessoainterna, string _localpessoainterna, string _foneoffice1pessoainterna, string _foneoffice2pessoainterna, string _emailofficepessoainterna,
                string _centrocustopessoainterna, string _complemento1pessoainterna, string _numeroidpessoainterna, string _mascaraidpessoainterna,
                string _statuspessoainterna, string _cargopessoainterna)
            {
                // Assignments go through the properties rather than the fields, so a property that
                // gains logic later applies here too.
                NomePessoaInterna = _nomepessoainterna;
                // Arguments two to five go to Unidade, Classe, Documento and Matricula. The
                // parameter order does not follow the field declarations, so callers must follow
                // the signature and not the field list.
                UnidadePessoaInterna = _unidadepessoainterna; ClassePessoaInterna = _classepessoainterna; DocumentoPessoaInterna = _documentopessoainterna; MatriculaPessoaInterna = _matriculapessoainterna;
                // Arguments six to ten. Each setter simply stores its value, so a null argument
                // leaves that column null and an empty string stays empty.
                DeptoPessoaInterna = _deptopessoainterna; LocalPessoaInterna = _localpessoainterna; FoneOffice1PessoaInterna = _foneoffice1pessoainterna; FoneOffice2PessoaInterna = _foneoffice2pessoainterna; EmailOfficePessoaInterna = _emailofficepessoainterna;
                // Arguments eleven to fourteen. Complemento1 is the only complement column this
                // constructor can reach.
                CentroCustoPessoaInterna = _centrocustopessoainterna; Complemento1PessoaInterna = _complemento1pessoainterna; NumeroIDPessoaInterna = _numeroidpessoainterna; MascaraIDPessoaInterna = _mascaraidpessoainterna;
                // Cargo is taken last even though its field is declared long before Status. Both
                // are strings, so passing them in declaration order would swap them silently.
                StatusPessoaInterna = _statuspessoainterna; CargoPessoaInterna = _cargopessoainterna;
            }
            
        }

        /// <summary>
        /// One row per visitor, filled entirely by its constructor.
        /// </summary>
        public class PessoaExternaItem
        {
            /// <summary>
            /// Five string fields, each set by one constructor argument and touched by nothing else
            /// in the class.
            /// </summary>
            string _nomepessoaexterna;
            string _documentopessoaexterna;
            string _empresapessoaexterna;
            string _telefonepessoaexterna;
            string _complemento1pessoaexterna;
            
            /// <summary>
            /// Plain pass-through properties. Setting one after construction just replaces the
            /// constructor's value and affects no other column.
            /// </summary>
            public string NomePessoaExterna { get { return _nomepessoaexterna; } set { _nomepessoaexterna = value; } }
            public string DocumentoPessoaExterna { get { return _documentopessoaexterna; } set { _documentopessoaexterna = value; } }
            public string EmpresaPessoaExterna { get { return _empresapessoaexterna; } set { _empresapessoaexterna = value; } }
            public string TelefonePessoaExterna { get { return _telefonepessoaexterna; } set { _telefonepessoaexterna = value; } }
            public string Complemento1PessoaExterna { get { return _complemento1pessoaexterna; } set { _complemento1pessoaexterna = value; } }
            
            /// <summary>
            /// All five values are positional strings, so the argument order must match the
            /// parameter order exactly.
            /// </summary>
            public PessoaExternaItem(string _nomepessoaexterna, string _documentopessoaexterna, string _empresapessoaexterna, string _telefonepessoaexterna, string _complemento1pessoaexterna)
            {
                // For example, new PessoaExternaItem("A", "B", "C", "D", "E") leaves Nome "A",
                // Documento "B", Empresa "C", Telefone "D" and Complemento1 "E"; passing null in
                // any position leaves that column null.
                NomePessoaExterna = _nomepessoaexterna; DocumentoPessoaExterna = _documentopessoaexterna; EmpresaPessoaExterna = _empresapessoaexterna;
                TelefonePessoaExterna = _telefonepessoaexterna; Complemento1PessoaExterna = _complemento1pessoaexterna;
            }
        }

        /// <summary>
        /// One row per internal vehicle, filled entirely by its constructor.
        /// </summary>
        public class VeiculoInternoItem
        {
            /// <summary>
            /// Five string fields with no defaults. The constructor sets every one of them, so a
            /// column is null only when its argument was null.
            /// </summary>
            string _placaveiculointerno;
            string _modeloveiculointerno;
            string _corveiculointerno;
            string _classeveiculointerno;
            string _unidadeveiculointerno;

            public string PlacaVeiculoInterno { get { return _placaveiculointerno; } set { _placaveiculointerno = value; } }
            public string ModeloVeiculoInterno { get { return _modeloveiculointerno; } set { _modeloveiculointerno = value; } }
            public string CorVeiculoInterno { get { return _corveiculointerno; } set { _corveiculointerno = value; } }
            public string ClasseVeiculoInterno { get { return _classeveiculointerno; } set { _classeveiculointerno = value; } }
            public string UnidadeVeiculoInterno { get { return _unidadeveiculointerno; } set { _unidadeveiculointerno = value; } }

            /// <summary>
            /// Arguments map in order to Placa, Modelo, Cor, Classe and Unidade. For example, ("P",
            /// "M", "C", "K", "U") gives PlacaVeiculoInterno "P", ClasseVeiculoInterno "K" and
            /// UnidadeVeiculoInterno "U".
            /// </summary>
            public VeiculoInternoItem(string _placaveiculointerno, string _modeloveiculointerno, string _corveiculointerno, 
                string _classeveiculointerno, string _unidadeveiculointerno)
            {
                PlacaVeiculoInterno = _placaveiculointerno; ModeloVeiculoInterno = _modeloveiculointerno; CorVeiculoInterno = _corveiculointerno;
                ClasseVeiculoInterno = _classeveiculointerno; UnidadeVeiculoInterno = _unidadeveiculointerno;
            }
        }

        /// <summary>
        /// One row per visitor vehicle, filled entirely by its constructor.
        /// </summary>
        public class VeiculoExternoItem
        {
            /// <summary>
            /// Same shape as VeiculoInternoItem, but its fifth column is a complement rather than a
            /// unit, so the two classes are not interchangeable even though both take five strings.
            /// </summary>
            string _placaveiculoexterno;
            string _modeloveiculoexterno;
            string _corveiculoexterno;
            string _classeveiculoexterno;
            string _complemento1veiculoexterno;

            public string PlacaVeiculoExterno { get { return _placaveiculoexterno; } set { _placaveiculoexterno = value; } }
            public string ModeloVeiculoExterno { get { return _modeloveiculoexterno; } set { _modeloveiculoexterno = value; } }
            public string CorVeiculoExterno { get { return _corveiculoexterno; } set { _corveiculoexterno = value; } }
            public string ClasseVeiculoExterno { get { return _classeveiculoexterno; } set { _classeveiculoexterno = value; } }
            /// <summary>
            /// This property name is the one the report sees for this source, whatever the backing
            /// field is called.
            /// </summary>
            public string Complemento1VeiculoInterno { get { return _complemento1veiculoexterno; } set { _complemento1veiculoexterno = value; } }

            /// <summary>
            /// The fifth argument goes through Complemento1VeiculoInterno into
            /// _complemento1veiculoexterno; no property in this class has a name that matches that
            /// field.
            /// </summary>
            public VeiculoExternoItem(string _placaveiculoexterno, string _modeloveiculoexterno, string _corveiculoexterno,
                string _classeveiculoexterno, string _complemento1veiculoexterno)
            {
                PlacaVeiculoExterno = _placaveiculoexterno; ModeloVeiculoExterno = _modeloveiculoexterno; CorVeiculoExterno = _corveiculoexterno;
                ClasseVeiculoExterno = _classeveiculoexterno; Complemento1VeiculoInterno = _complemento1veiculoexterno;
            }
        }

        /// <summary>
        /// One row per access event. Date and time are kept as separate strings and are not parsed
        /// here.
        /// </summary>
        public class PessoaAcessoHistoricoItem
        {
            /// <summary>
            /// Sixteen string fields, declared in the same order as the properties. The constructor
            /// takes the same values in a different order.
            /// </summary>
            string _dataacesso;
            string _horaacesso;
            string _nomepessoa;
            string _classepessoa;
            string _mascaraidacesso;
            string _areaacesso;
            string _localacesso;
            string _bloqueioacesso;
            string _matriculapessoa;
            string _documentopessoa;
            string _validacaoacesso;
            string _complemento1pessoa;
            string _localizacaopessoa;
            string _eventoacesso;
            string _placaveiculo;
            string _classeveiculo;

            /// <summary>
            /// DataAcesso and HoraAcesso are independent strings, so sorting or filtering rows by
            /// moment means joining or parsing the two outside this class.
            /// </summary>
            public string DataAcesso { get { return _dataacesso; } set { _dataacesso = value; } }
            public string HoraAcesso { get { return _horaacesso; } set { _horaacesso = value; } }
            public string NomePessoa { get { return _nomepessoa; } set { _nomepessoa = value; } }
            public string ClassePessoa { get { return _classepessoa; } set { _classepessoa = value; } }
            /// <summary>
            /// Filled from the constructor parameter _mascaraidpessoa, which is the seventh
            /// argument even though this field is declared fifth.
            /// </summary>
            public string MascaraIDAcesso { get { return _mascaraidacesso; } set { _mascaraidacesso = value; } }
            public string AreaAcesso { get { return _areaacesso; } set { _areaacesso = value; } }
            public string LocalAcesso { get { return _localacesso; } set { _localacesso = value; } }
            public string BloqueioAcesso { get { return _bloqueioacesso; } set { _bloqueioacesso = value; } }
            public string MatriculaPessoa { get { return _matriculapessoa; } set { _matriculapessoa = value; } }
            public string DocumentoPessoa { get { return _documentopessoa; } set { _documentopessoa = value; } }
            /// <summary>
            /// ValidacaoAcesso is declared right after DocumentoPessoa but is the eleventh
            /// constructor argument, after BloqueioAcesso.
            /// </summary>
            public string ValidacaoAcesso { get { return _validacaoacesso; } set { _validacaoacesso = value; } }
            public string Complemento1Pessoa { get { return _complemento1pessoa; } set { _complemento1pessoa = value; } }
            public string LocalizacaoPessoa { get { return _localizacaopessoa; } set { _localizacaopessoa = value; } }
            public string EventoAcesso { get { return _eventoacesso; } set { _eventoacesso = value; } }
            /// <summary>
            /// PlacaVeiculo and ClasseVeiculo are the last two constructor arguments. Like every
            /// other column they hold whatever string the caller passes, null included.
            /// </summary>
            public string PlacaVeiculo { get { return _placaveiculo; } set { _placaveiculo = value; } }
            public string ClasseVeiculo { get { return _classeveiculo; } set { _classeveiculo = value; } }

            /// <summary>
            /// The parameter order differs from the field order: registration number and document
            /// come before the ID mask here. Callers must follow this order, not the declaration
            /// order.
            /// </summary>
            public PessoaAcessoHistoricoItem(string _dataacesso, string _horaacesso, string _nomepessoa, string _classepessoa,
                string _matriculapessoa, string _documentopessoa, string _mascaraidpessoa, string _areaacesso, string _localacesso,
                string _bloqueioacesso, string _validacaoacesso, string complemento1pessoa, string _localizacaopessoa, string _eventoacesso,
                string _placaveiculo, string _classeveiculo)
            {
                // Each argument is copied into its property as given, with no trimming or null
                // handling.
                DataAcesso = _dataacesso; HoraAcesso = _horaacesso; NomePessoa = _nomepessoa; ClassePessoa = _classepessoa;
                // Arguments five to seven are MatriculaPessoa, DocumentoPessoa and then
                // MascaraIDAcesso. For example, passing "M1", "D1", "K1" in those positions stores
                // them in that order, whereas following the field order would have put "M1" in the
                // mask column.
                MatriculaPessoa = _matriculapessoa; DocumentoPessoa = _documentopessoa; MascaraIDAcesso = _mascaraidpessoa;
                AreaAcesso = _areaacesso; LocalAcesso = _localacesso; BloqueioAcesso = _bloqueioacesso; ValidacaoAcesso = _validacaoacesso;
                // The parameter complemento1pessoa has no leading underscore, unlike the others.
                // The assignment still reads the argument, because the field is
                // _complemento1pessoa, and the result is the same as for the other parameters.
                Complemento1Pessoa = complemento1pessoa; LocalizacaoPessoa = _localizacaopessoa; EventoAcesso = _eventoacesso;
                PlacaVeiculo = _placaveiculo; ClasseVeiculo = _classeveiculo;
            }
        }

        /// <summary>
        /// One row per visitor identification record. It covers the visitor, the visitor's vehicle,
        /// the person being visited, and the pending and archived stages, each stage with its own
        /// place, date, time and operator.
        /// </summary>
        public class PessoaIdentificacaoItem
        {
            /// <summary>
            /// Identification date and time come first, as two separate strings, followed by the
            /// person's own columns.
            /// </summary>
            string _dataidentificacao;
            string _horaidentificacao;
            string _nomepessoa;
            string _documentopessoa;
            string _classepessoa;
            string _telefonepessoa;
            string _centrocustopessoa;
            string _unidadepessoa;
            
            /// <summary>
            /// Three complement slots, all filled by the constructor, unlike PessoaInternaItem,
            /// whose constructor fills only the first.
            /// </summary>
            string _complemento1pessoa;
            string _complemento2pessoa;
            string _complemento3pessoa;

            /// <summary>
            /// The vehicle columns sit inside the same row, so a record with no vehicle still
            /// carries these four fields, holding null or whatever the caller passes.
            /// </summary>
            string _placaveiculopessoa;
            string _modeloveiculopessoa;
            string _corveiculopessoa;
            string _classeveiculopessoa;

            /// <summary>
            /// The columns ending in Visitado describe the other party of the record. In both the
            /// fields and the constructor they come after the vehicle columns.
            /// </summary>
            string _nomevisitado;
            string _classevisitado;
            string _departamentovisitado;
            string _telefonevisitado;
            string _centrocustovisitado;
            string _localizacaovisitado;
            string _unidadevisitado;
            /// <summary>
            /// MotivoIdentificacao and MascaraIDAcesso are arguments twenty-three and twenty-four,
            /// the last two before the stage columns begin.
            /// </summary>
            string _motivoidentificacao;
            string _mascaraidacesso;
            /// <summary>
            /// The identification stage keeps its place and operator here, while its date and time
            /// are the first two fields. The pending and archive stages keep all four values
            /// together.
            /// </summary>
            string _localidentificacao;
            string _operadoridentificacao;
            /// <summary>
            /// Pending stage: place, date, time and operator, which are arguments twenty-seven to
            /// thirty.
            /// </summary>
            string _localpendente;
            string _datapendente;
            string _horapendente;
            string _operadorpendente;
            /// <summary>
            /// Archive stage: arguments thirty-one to thirty-four, in the same place, date, time
            /// and operator order as the pending stage.
            /// </summary>
            string _localarquivo;
            string _dataarquivo;
            string _horaarquivo;
            string _operadorarquivo;
            /// <summary>
            /// Two free-text notes, taken as the last two arguments; nothing here limits their
            /// length or content.
            /// </summary>
            string _observacao;
            string _observacao2;

            /// <summary>
            /// Every property below is a plain pass-through. For example, setting DataPendente
            /// after construction overwrites argument twenty-eight and changes nothing else.
            /// </summary>
            public string DataIdentificacao { get { return _dataidentificacao; } set { _dataidentificacao = value; } }
            public string HoraIdentificacao { get { return _horaidentificacao; } set { _horaidentificacao = value; } }
            public string NomePessoa { get { return _nomepessoa; } set { _nomepessoa = value; } }
            public string DocumentoPessoa { get { return _documentopessoa; } set { _documentopessoa = value; } }
            public string ClassePessoa { get { return _classepessoa; } set { _classepessoa = value; } }
            public string TelefonePessoa { get { return _telefonepessoa; } set { _telefonepessoa = value; } }
            public string CentroCustoPessoa { get { return _centrocustopessoa; } set { _centrocustopessoa = value; } }
            public string UnidadePessoa { get { return _unidadepessoa; } set { _unidadepessoa = value; } }

            public string Complemento1Pessoa { get { return _complemento1pessoa; } set { _complemento1pessoa = value; } }
            public string Complemento2Pessoa { get { return _complemento2pessoa; } set { _complemento2pessoa = value; } }
            public string Complemento3Pessoa { get { return _complemento3pessoa; } set { _complemento3pessoa = value; } }

            public string PlacaVeiculoPessoa { get { return _placaveiculopessoa; } set { _placaveiculopessoa = value; } }
            public string ModeloVeiculoPessoa { get { return _modeloveiculopessoa; } set { _modeloveiculopessoa = value; } }
            public string CorVeiculoPessoa { get { return _corveiculopessoa; } set { _corveiculopessoa = value; } }
            public string ClasseVeiculoPessoa { get { return _classeveiculopessoa; } set { _classeveiculopessoa = value; } }

            public string NomeVisitado { get { return _nomevisitado; } set { _nomevisitado = value; } }
            public string ClasseVisitado { get { return _classevisitado; } set { _classevisitado = value; } }
            public string DepartamentoVisitado { get { return _departamentovisitado; } set { _departamentovisitado = value; } }
            public string TelefoneVisitado { get { return _telefonevisitado; } set { _telefonevisitado = value; } }
            public string CentroCustoVisitado { get { return _centrocustovisitado; } set { _centrocustovisitado = value; } }
            public string LocalizacaoVisitado { get { return _localizacaovisitado; } set { _localizacaovisitado = value; } }
            public string UnidadeVisitado { get { return _unidadevisitado; } set { _unidadevisitado = value; } }
            public string MotivoIdentificacao { get { return _motivoidentificacao; } set { _motivoidentificacao = value; } }
            public string MascaraIDAcesso { get { return _mascaraidacesso; } set { _mascaraidacesso = value; } }
            public string LocalIdentificacao { get { return _localidentificacao; } set { _localidentificacao = value; } }
            public string OperadorIdentificacao { get { return _operadoridentificacao; } set { _operadoridentificacao = value; } }
            public string LocalPendente { get { return _localpendente; } set { _localpendente = value; } }
            public string DataPendente { get { return _datapendente; } set { _datapendente = value; } }
            public string HoraPendente { get { return _horapendente; } set { _horapendente = value; } }
            public string OperadorPendente { get { return _operadorpendente; } set { _operadorpendente = value; } }
            public string LocalArquivo { get { return _localarquivo; } set { _localarquivo = value; } }
            public string DataArquivo { get { return _dataarquivo; } set { _dataarquivo = value; } }
            public string HoraArquivo { get { return _horaarquivo; } set { _horaarquivo = value; } }
            public string OperadorArquivo { get { return _operadorarquivo; } set { _operadorarquivo = value; } }
            public string Observacao { get { return _observacao; } set { _observacao = value; } }
            public string Observacao2 { get { return _observacao2; } set { _observacao2 = value; } }

            /// <summary>
            /// Thirty-six positional strings; a shift of one position moves every later value into
            /// the wrong column without any compile error.
            /// </summary>
            public PessoaIdentificacaoItem(string _dataidentificacao, string _horaidentificacao, string _nomepessoa, 
                string _documentopessoa, string _classepessoa, string _telefonepessoa, string _centrocustopessoa, 
                string _unidadepessoa,
                string _complemento1pessoa, string _complemento2pessoa, string _complemento3pessoa,
                string _placaveiculopessoa, string _modeloveiculopessoa, string _corveiculopessoa, string _classeveiculopessoa,
                string _nomevisitado, string _classevisitado, string _departamentovisitado, string _telefonevisitado,
                string _centrocustovisitado, string _localizacaovisitado, string _unidadevisitado, string _motivoidentificacao, string _mascaraidacesso, 
                string _localidentificacao, string _operadoridentificacao, string _localpendente, string _datapendente, 
                string _horapendente, string _operadorpendente, string _localarquivo, string _dataarquivo, string _horaarquivo, 
                string _operadorarquivo, string _observacao, string _observacao2)
            {
                // Each value is assigned through its property, in the same order as the
                // parameters.
                DataIdentificacao = _dataidentificacao; HoraIdentificacao = _horaidentificacao; NomePessoa = _nomepessoa;
                // Arguments four to eight complete the person columns, ending with UnidadePessoa.
                DocumentoPessoa = _documentopessoa; ClassePessoa = _classepessoa; TelefonePessoa = _telefonepessoa; 
                CentroCustoPessoa = _centrocustopessoa; UnidadePessoa = _unidadepessoa;
                Complemento1Pessoa = _complemento1pessoa; Complemento2Pessoa = _complemento2pessoa; Complemento3Pessoa = _complemento3pessoa;
                // Arguments twelve to fifteen fill the vehicle columns. Passing null for all four
                // leaves them null, and that is how a row without a vehicle looks.
                PlacaVeiculoPessoa = _placaveiculopessoa; ModeloVeiculoPessoa = _modeloveiculopessoa; CorVeiculoPessoa = _corveiculopessoa; ClasseVeiculoPessoa = _classeveiculopessoa;
                NomeVisitado = _nomevisitado; ClasseVisitado = _classevisitado; DepartamentoVisitado = _departamentovisitado;
                // Arguments nineteen to twenty-four, from TelefoneVisitado through
                // MascaraIDAcesso. A missing argument earlier in the list would shift each of
                // these by one place, and the call would then be one short and fail to compile,
                // whereas an extra or swapped argument still compiles.
                TelefoneVisitado = _telefonevisitado; CentroCustoVisitado = _centrocustovisitado; LocalizacaoVisitado = _localizacaovisitado; UnidadeVisitado = _unidadevisitado; MotivoIdentificacao = _motivoidentificacao; MascaraIDAcesso = _mascaraidacesso; 
                LocalIdentificacao = _localidentificacao; OperadorIdentificacao = _operadoridentificacao; LocalPendente = _localpendente; 
                DataPendente = _datapendente; HoraPendente = _horapendente; OperadorPendente = _operadorpendente; 
                // Archive stage, arguments thirty-one to thirty-four. If the date and time
                // arguments were swapped, DataArquivo would hold the time text, because both are
                // plain strings.
                LocalArquivo = _localarquivo; DataArquivo = _dataarquivo; HoraArquivo = _horaarquivo; OperadorArquivo = _operadorarquivo;
                // The two notes end the row. After this line all thirty-six properties have been
                // assigned, each holding exactly the argument in its position.
                Observacao = _observacao; Observacao2 = _observacao2;
                
            }
        }
    }
}
