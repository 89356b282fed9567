namespace HDGuardPortal
{
    /// <summary>
    /// EmailConfig
    /// </summary>
    public class EmailConfig
    {
        private static EmailConfig instance = new EmailConfig();
        private bool useEMail;
        private string emailDomain;
        private bool optionExchange;
        private int optionSMTPPop3;
        private string exchangeServer;
        private string exchangeDomain;
        private string exchangeMailBoxStore;
        private string smtpServer;
        private string pop3Server;

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static EmailConfig Instance
        {
            get 
            {
                return instance;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether to use email.
        /// </summary>
        public bool UseEMail
        {
            get
            {
                return this.useEMail;
            }

            set
            {
                this.useEMail = value;
            }
        }

        /// <summary>
        /// Gets or sets the email domain.
        /// </summary>
        public string EmailDomain
        {
            get
            {
                return this.emailDomain;
            }

            set
            {
                this.emailDomain = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use option exchange.
        /// </summary>
        public bool OptionExchange
        {
            get
            {
                return this.optionExchange;
            }

            set
            {
                this.optionExchange = value;
            }
        }

        /// <summary>
        /// Gets or sets the option SMTP/POP3.
        /// </summary>
        public int OptionSmtpPop3
        {
            get
            {
                return this.optionSMTPPop3;
            }

            set
            {
                this.optionSMTPPop3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the exchange server.
        /// </summary>
        public string ExchangeServer
        {
            get
            {
                return this.exchangeServer;
            }

            set
            {
                this.exchangeServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the exchange domain.
        /// </summary>
        public string ExchangeDomain
        {
            get
            {
                return this.exchangeDomain;
            }

            set
            {
                this.exchangeDomain = value;
            }
        }

        /// <summary>
        /// Gets or sets the exchange mail box store.
        /// </summary>
        public string ExchangeMailBoxStore
        {
            get
            {
                return this.exchangeMailBoxStore;
            }

            set
            {
                this.exchangeMailBoxStore = value;
            }
        }

        /// <summary>
        /// Gets or sets the SMTP server.
        /// </summary>
        public string SmtpServer
        {
            get
            {
                return this.smtpServer;
            }

            set
            {
                this.smtpServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the POP3 server.
        /// </summary>
        public string Pop3Server
        {
            get
            {
                return this.pop3Server;
            }

            set
            {
                this.pop3Server = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="categoryName">category name</param>
        /// <param name="strList">string list</param>
        public void Save(string categoryName, System.Collections.ObjectModel.Collection<string> strList)
        {
            strList.Add("[" + categoryName + "]");
            // A string field that was never set gives an empty value after "=", because
            // concatenating null yields "".
            strList.Add(LC.AddItem("UseEMail", this.useEMail));
            strList.Add(LC.AddItem("EMailDomain", this.emailDomain));
            strList.Add(LC.AddItem("OptionExchange", this.optionExchange));
            // This integer is written in current-culture format.
            strList.Add(LC.AddItem("OptionSMTPPOP3", this.optionSMTPPop3));
            strList.Add(LC.AddItem("ExchangeServer", this.exchangeServer));
            strList.Add(LC.AddItem("ExchangeDomain", this.exchangeDomain));
            strList.Add(LC.AddItem("ExchangeMailboxStore", this.exchangeMailBoxStore));
            strList.Add(LC.AddItem("SMTPServer", this.smtpServer));
            strList.Add(LC.AddItem("POP3Server", this.pop3Server));
        }
        #endregion
    }
}
