import re
import requests

URL = 'http://localhost:8080/'
P = 'ctl00$ContentPlaceHolder1$'


def post(s, page, fields, headers=None):
    hidden = dict(re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', s.get(URL + page).text))
    return s.post(URL + page, data=dict(hidden, **fields), headers=headers)


def login(password='admin123'):
    s = requests.Session()
    return s, post(s, 'Login_Form_EOD.aspx', {'TextBox_LoginForm_UserName': 'admin',
                                              'TextBox_LoginForm_Password': password, 'Button1': 'Log in'})


def called(html, function):
    return re.search(r'(CDATA\[\s*|\|)' + function + r'\(\)', html)


def test_login():
    _, r = login('wrong')
    assert r.url.endswith('Login_Form_EOD.aspx') and called(r.text, 'alertme_LoginForm_WrongUserIDPassword')
    _, r = login()
    assert r.url.endswith('AllBalInfo.aspx') and '"ctl00_Label_MP_LoggerName">admin<' in r.text
    login()
    login()
    # Each login closes its connection, so the pool keeps one open to the SQL Server stand-in on 1433.
    assert len(re.findall(r'0100007F:0599 \S+ 01', open('/proc/net/tcp').read())) == 1


def test_master_sends_a_visitor_without_a_session_to_login():
    s, _ = login()
    assert s.get(URL + 'AddAccount.aspx').url.endswith('AddAccount.aspx')
    s.get(URL + 'Login_Form_EOD.aspx')
    assert s.get(URL + 'AddAccount.aspx').url.endswith('Login_Form_EOD.aspx')


def test_account_list():
    s, _ = login()
    html = s.get(URL + 'AddAccount.aspx').text
    assert re.findall(r'<option[^>]*>([^<]*)<', html) == ['---Select---', 'Asset', 'Income']
    assert ('3', 'Sales', 'Income') in re.findall(r'<td>(.*?)</td><td>(.*?)</td><td>(.*?)</td>', html)


def test_add_account():
    s, _ = login()

    def add(name, account_type):
        return post(s, 'AddAccount.aspx', {
            P + 'TextBox_AddAcc_AccountName': name, P + 'DropDownList_AddAcc_Type': account_type,
            P + 'Button_AddAcc_AccountName': 'Add', '__ASYNCPOST': 'true',
            'ctl00$ScriptManager1': P + 'UpdatePanel_AddAcc|' + P + 'Button_AddAcc_AccountName'},
            {'X-MicrosoftAjax': 'Delta=true'}).text

    assert called(add('Petty Cash', '0'), 'alertme_AddAcc_AccountTypeMissing')
    assert called(add('Cash', 'Income'), 'alertme_AddAcc_AccountExist')
    html = add('Petty Cash', 'Income')
    assert called(html, 'alertme_AddAcc_AddAccount')
    assert '<td>Petty Cash</td><td>Income</td>' in html and 'value="Petty Cash"' not in html
