using CultureInfo = global::System.Globalization.CultureInfo;
using Json = global::Newtonsoft.Json;

namespace Torvovex.TaskApi.Client
{
    #pragma warning disable 1591

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeadCreateModel
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _departureType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _destinationType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime? _fromDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime? _toDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _numberOfNights;

        [Json::JsonProperty("departure", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string Departure { get; set; } = default!;

        [Json::JsonProperty("destination", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string Destination { get; set; } = default!;

        [Json::JsonProperty("extraInfo", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ExtraInfo { get; set; } = default!;

        [Json::JsonProperty("clientFirstName", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ClientFirstName { get; set; } = default!;

        [Json::JsonProperty("clientLastName", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ClientLastName { get; set; } = default!;

        [Json::JsonProperty("clientPhoneNumber", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ClientPhoneNumber { get; set; } = default!;

        [Json::JsonProperty("dealClass", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string DealClass { get; set; } = default!;

        [Json::JsonProperty("dealLink", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string DealLink { get; set; } = default!;

        [Json::JsonProperty("dealReference", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string DealReference { get; set; } = default!;

        [Json::JsonProperty("dealId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string DealId { get; set; } = default!;

        [Json::JsonProperty("dealTitle", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string DealTitle { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DealProvider? _dealProvider;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _numberOfAdults;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _numberOfYouths;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _numberOfChildren;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _numberOfInfants;

        [Json::JsonProperty("contactVia", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ContactVia { get; set; } = default!;

        [Json::JsonProperty("airlineCode", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string AirlineCode { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime? _bestTimeToCallStart;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime? _bestTimeToCallEnd;

        [Json::JsonProperty("enquiryId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string EnquiryId { get; set; } = default!;

        [Json::JsonProperty("brandId", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long BrandId { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _bookingId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _customerId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _agentId;

        [Json::JsonProperty("typeId", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long TypeId { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _stageId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _staffMemberId;

        [Json::JsonProperty("sourceMediaId", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long SourceMediaId { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _groupId;

        [Json::JsonProperty("marketingMediumId", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long MarketingMediumId { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _campaignId;

        [Json::JsonProperty("clientEmail", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ClientEmail { get; set; } = default!;

        [Json::JsonProperty("price", Required = Json::Required.DisallowNull, NullValueHandling = Json::NullValueHandling.Ignore)]
        public PriceCreateUpdateModel Price { get; set; } = default!;

        [Json::JsonProperty("note", Required = Json::Required.DisallowNull, NullValueHandling = Json::NullValueHandling.Ignore)]
        public EntityNoteCreateModel Note { get; set; } = default!;

        [Json::JsonProperty("destinations", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LeadDestinationModel> Destinations { get; set; } = default!;

        [Json::JsonProperty("schemaId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public SchemaId2 SchemaId { get; set; } = default!;

        [Json::JsonProperty("customFields", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, Newtonsoft.Json.Linq.JToken> CustomFields { get; set; } = default!;

        [Json::JsonProperty("departureType", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? DepartureType 
        { 
            get { return _departureType; } 
            set { _departureType = value; }
        }
        
        [Json::JsonProperty("destinationType", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? DestinationType 
        { 
            get { return _destinationType; } 
            set { _destinationType = value; }
        }
        
        [Json::JsonProperty("fromDate", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.DateTime? FromDate 
        { 
            get { return _fromDate; } 
            set { _fromDate = value; }
        }
        
        [Json::JsonProperty("toDate", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.DateTime? ToDate 
        { 
            get { return _toDate; } 
            set { _toDate = value; }
        }
        
        [Json::JsonProperty("numberOfNights", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? NumberOfNights 
        { 
            get { return _numberOfNights; } 
            set { _numberOfNights = value; }
        }
        
        [Json::JsonProperty("dealProvider", Required = Json::Required.DisallowNull, NullValueHandling = Json::NullValueHandling.Ignore)]
        [Json::JsonConverter(typeof(Json::Converters.StringEnumConverter))]
        public DealProvider? DealProvider 
        { 
            get { return _dealProvider; } 
            set { _dealProvider = value; }
        }
        
        [Json::JsonProperty("numberOfAdults", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public int? NumberOfAdults 
        { 
            get { return _numberOfAdults; } 
            set { _numberOfAdults = value; }
        }
        
        [Json::JsonProperty("numberOfYouths", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public int? NumberOfYouths 
        { 
            get { return _numberOfYouths; } 
            set { _numberOfYouths = value; }
        }
        
        [Json::JsonProperty("numberOfChildren", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public int? NumberOfChildren 
        { 
            get { return _numberOfChildren; } 
            set { _numberOfChildren = value; }
        }
        
        [Json::JsonProperty("numberOfInfants", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public int? NumberOfInfants 
        { 
            get { return _numberOfInfants; } 
            set { _numberOfInfants = value; }
        }
        
        [Json::JsonProperty("bestTimeToCallStart", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.DateTime? BestTimeToCallStart 
        { 
            get { return _bestTimeToCallStart; } 
            set { _bestTimeToCallStart = value; }
        }
        
        [Json::JsonProperty("bestTimeToCallEnd", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.DateTime? BestTimeToCallEnd 
        { 
            get { return _bestTimeToCallEnd; } 
            set { _bestTimeToCallEnd = value; }
        }
        
        [Json::JsonProperty("bookingId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? BookingId 
        { 
            get { return _bookingId; } 
            set { _bookingId = value; }
        }
        
        [Json::JsonProperty("customerId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? CustomerId 
        { 
            get { return _customerId; } 
            set { _customerId = value; }
        }
        
        [Json::JsonProperty("agentId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? AgentId 
        { 
            get { return _agentId; } 
            set { _agentId = value; }
        }
        
        [Json::JsonProperty("stageId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? StageId 
        { 
            get { return _stageId; } 
            set { _stageId = value; }
        }
        
        [Json::JsonProperty("staffMemberId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? StaffMemberId 
        { 
            get { return _staffMemberId; } 
            set { _staffMemberId = value; }
        }
        
        [Json::JsonProperty("groupId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? GroupId 
        { 
            get { return _groupId; } 
            set { _groupId = value; }
        }
        
        [Json::JsonProperty("campaignId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? CampaignId 
        { 
            get { return _campaignId; } 
            set { _campaignId = value; }
        }
    }

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeadDestinationGetModel
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _type;

        [Json::JsonProperty("name", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Name { get; set; } = default!;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _id;

        [Json::JsonProperty("type", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? Type 
        { 
            get { return _type; } 
            set { _type = value; }
        }
        
        [Json::JsonProperty("id", Required = Json::Required.DisallowNull, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? Id 
        { 
            get { return _id; } 
            set { _id = value; }
        }
    }

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeadDestinationModel
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _type;

        [Json::JsonProperty("name", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Name { get; set; } = default!;

        [Json::JsonProperty("type", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? Type 
        { 
            get { return _type; } 
            set { _type = value; }
        }
    }

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LeadFollowUpCreateModel
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime? _dueDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _outcomeId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _noteId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long? _modifierStaffMemberId;

        [Json::JsonProperty("staffMemberId", Required = Json::Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long StaffMemberId { get; set; } = default!;

        [Json::JsonProperty("description", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string Description { get; set; } = default!;

        [Json::JsonProperty("resolutionComment", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public string ResolutionComment { get; set; } = default!;

        [Json::JsonProperty("dueDate", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public System.DateTime? DueDate 
        { 
            get { return _dueDate; } 
            set { _dueDate = value; }
        }
        
        [Json::JsonProperty("outcomeId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? OutcomeId 
        { 
            get { return _outcomeId; } 
            set { _outcomeId = value; }
        }
        
        [Json::JsonProperty("noteId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(1, double.MaxValue)]
        public long? NoteId 
        { 
            get { return _noteId; } 
            set { _noteId = value; }
        }
        
        [Json::JsonProperty("modifierStaffMemberId", Required = Json::Required.Default, NullValueHandling = Json::NullValueHandling.Ignore)]
        public long? ModifierStaffMemberId 
        { 
            get { return _modifierStaffMemberId; } 
            set { _modifierStaffMemberId = value; }
        }
    }

#pragma warning restore 1591
}
