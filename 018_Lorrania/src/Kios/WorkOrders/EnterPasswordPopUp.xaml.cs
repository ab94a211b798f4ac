/*
 * Shows a user's name and stored photo, then checks the password they type against the one stored
 * on the user object. The check runs each time Return is pressed in the password box. A match sets
 * PasswordAccepted to true and closes the window; a fifth wrong try sets it to false and closes;
 * any earlier wrong try warns the user and refocuses the box. SetupControls reads the photo
 * through _pictureManager, which is only assigned in Initialize, so Initialize must run first.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using System.IO;

namespace Lorrania.Kios.WorkOrders
{
    /// <summary>
    /// Interaction logic for EnterPasswordPopUp.xaml
    /// </summary>
    public partial class EnterPasswordPopUp
    {
        private IUserManager _userManager;
        private IPictureManager _pictureManager;

        private User _user;

        /// <summary>
        /// The caller reads this after the window closes. It is true only after a matching password
        /// and false after the attempts run out.
        /// </summary>
        public bool PasswordAccepted;

        /// <summary>
        /// Counts Return presses since the last SetupControls, which resets it to zero.
        /// </summary>
        private int passwordAttempts = 0;

        public EnterPasswordPopUp(User user)
        {
            _user = user;
            InitializeComponent();
        }
        #region Initialization

        public override void Initialize()
        {
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void SetupControls()
        {
            userLabel1.Content = _user.FullName;

            Picture photo = null;

            // PictureFK is nullable, so it is cast only when set; with no key or no found picture,
            // the image is cleared.
            if (_user.PictureFK != null)
                photo = _pictureManager.FindById((int)_user.PictureFK);

            if (photo != null)
            {
                idPhotoImage.Source = GetImageFromBinary(photo.Photo);
            }
            else
            {
                idPhotoImage.Source = null;
            }

            passwordAttempts = 0;
            base.SetupControls();
        }

        /// <summary>
        /// Get the image in appropriate format so that it could be displayed
        /// on WPF.
        /// </summary>
        private BitmapImage GetImageFromBinary(Binary targetBinary)
        {
            // A null binary returns null, which leaves the image empty.
            BitmapImage img = null;
            if (targetBinary != null)
            {
                byte[] imageData = targetBinary.ToArray();
                var ms = new MemoryStream();
                ms.Write(imageData, 0, imageData.Length);
                // Write leaves the stream position at the end, so it must be rewound or the
                // decoder would find no data to read.
                ms.Seek(0, SeekOrigin.Begin);
                img = new BitmapImage();
                img.BeginInit();
                img.StreamSource = ms;
                img.EndInit();
            }
            return img;
        }

        protected override void SetMainButtonsStatus()
        {
            base.SetMainButtonsStatus();
        }

        #endregion

        #region Events

        /// <summary>
        /// Only Return submits; every other key just edits the password box.
        /// </summary>
        private void PasswordPasswordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CheckPassword();
            }
        }

        private void CheckPassword()
        {
            // The count goes up before the comparison, so a successful try also counts.
            passwordAttempts++;

            // User provided the correct password
            if (_user.Password == passwordPasswordBox.Password)
            {
                PasswordAccepted = true;
                CloseWindow();

                return;
            }

            // Maximum number of attempts reached
            if (passwordAttempts == 5)
            {
                // Reached on the fifth wrong try in a row. For example, after one wrong try the
                // message below reports 5 - 1 = 4 tries left; after the fifth, this branch closes
                // the window instead.
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Kiosk",
                    "MaxedWrongPasswordDialogMessage"));

                    PasswordAccepted = false;
                    CloseWindow();

                    return;
            }

            // Incorrect password - user can retry
            UIManager.ShowWarningMessageBox(
                LorraniaGUILanguage.GetGUIText("Kiosk", "WrongPasswordDialogMessage",
                    (5 - passwordAttempts).ToString()));

            // Puts the cursor back in the password box after the warning so the user can retry.
            passwordPasswordBox.Focus();          
        }

        #endregion
    }
}
