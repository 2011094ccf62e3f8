/*
 * Fills Engine.Builders with one action per scene name; Engine.Load runs that action, which
 * creates named GameObjects through Obj and Comp and sets every script field the game reads. Rooms
 * call Jogador first: it makes the student, camera, pause lists and the scene's one dialogue box,
 * and leaves them in static fields that Falas, Porta, Armario and Guarda then hand to each door
 * and speaker. Menus, cutscenes, minigames and notice boards build only their own objects and
 * never call Jogador. Entrada is read by Programa.Main to set Player.POSICAO before the first
 * load.
 */
using System.Collections.Generic;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// One builder for each scene the game loads: it creates what the scene's scripts read and sets
/// their inspector values, as the scene files did in the engine. The Player is always made first,
/// so the others read the x it walked to in the same frame.
/// </summary>
public static class Cenas
{
    /// <summary>Where the student stands when the game is started in that scene: at its door.</summary>
    public static readonly Dictionary<string, float> Entrada = new Dictionary<string, float>
    {
        ["SalaAula1"] = -70.3f, ["Andar1"] = -85, ["Andar2"] = -85, ["Biblioteca"] = -30,
        ["SalaAula2"] = -40, ["SalaProfessor"] = 70, ["SalaDiretor"] = -20,
    };

    /// <summary>
    /// Set by Jogador and read by Armario, Guarda and SalaDiretor; statics outlive a load, so a
    /// builder that reads it must call Jogador first or it gets the previous room's student.
    /// </summary>
    static GameObject jogador;
    /// <summary>
    /// The single fade overlay of the scene, shared by Player, every Porta, every Armario and
    /// Bruno, each with its own colour and speed.
    /// </summary>
    static Image tela;
    /// <summary>
    /// The dialogue box and its three parts are made once per room by Jogador and handed by Falas
    /// to every speaker, so all of them write into the same Text and Image.
    /// </summary>
    static GameObject painel;
    static Text fala, nome;
    static Image foto;

    public static void Registrar()
    {
        // Registering only stores delegates; nothing is built until Engine.Load looks a name up,
        // and a name with no entry makes Load throw ArgumentException.
        var cenas = Engine.Builders;
        cenas["MenuIncial"] = MenuIncial;
        // Configuracao, Creditos and GameOver share one builder: a lone Button_controler_menu,
        // whose public methods Engine.Click reaches.
        cenas["Configuracao"] = cenas["Creditos"] = cenas["GameOver"] = () => Comp<Button_controler_menu>("Menu");
        cenas["Cutscene1 (inicial)"] = () => Cutscene("SalaAula1", 600);
        cenas["Cutscene2 (final)"] = () => Cutscene("MenuIncial", 600);
        cenas["SalaAula1"] = SalaAula1;
        cenas["Andar1"] = Andar1;
        cenas["Andar2"] = Andar2;
        cenas["Biblioteca"] = Biblioteca;
        cenas["OrganizaLivro"] = OrganizaLivro;
        cenas["SalaAula2"] = SalaAula2;
        cenas["AjudaAluno"] = AjudaAluno;
        cenas["SalaProfessor"] = SalaProfessor;
        cenas["DestrancaCadeado"] = DestrancaCadeado;
        cenas["SalaDiretor"] = SalaDiretor;
        // Each notice board returns to the corridor it hangs in, the same name as the cenaAtual of
        // its Porta in Andar1 or Andar2.
        cenas["Aviso1"] = () => Aviso("Andar1");
        cenas["Aviso2"] = () => Aviso("Andar2");
    }

    static void MenuIncial()
    {
        Comp<Button_controler_menu>("Menu");
        var jogar = Comp<Botaomenu>("Botao Jogar", 0, 1);
        jogar.PosJogar = jogar.gameObject;
        jogar.Seta = Obj("Seta");
    }

    static void Cutscene(string cenaTroca, ulong quadros)
    {
        var cena = Comp<Cutscene>("Cutscene");
        cena.video = Obj("Video");
        cena.videoPlayer = cena.video.AddComponent<VideoPlayer>();
        // The stub VideoPlayer gains one frame per Engine.Frame while its object is active and
        // stops at frameCount, so 600 is reached after 600 frames, which "wait 10" gives at 60
        // frames a second.
        cena.videoPlayer.frameCount = quadros;
        cena.TelaPreta = Obj("Tela preta");
        cena.BotaoPular = Obj("Botao pular", ativo: false);
        cena.textopula = cena.BotaoPular.AddComponent<Text>();
        cena.telacreditos = Obj("Tela de creditos", ativo: false);
        cena.CenaTroca = cenaTroca;
    }

    static void SalaAula1()
    {
        // The two numbers become the x of the camera's left and right background markers; -80 to
        // -30 holds the professor at -62 and the door at -40.
        Jogador(-80, -30);
        var professor = Comp<ProfessorSala1>("Professor", -62);
        professor.ds = 4;
        // Tecla returns the prompt object and, through out, its Text, so one call fills both
        // fields and both point into the same inactive prompt.
        professor.TEeclaE = Tecla("Professor", out professor.E);
        Falas(professor, 6, "Estudante", "Professor");
        // posTroca -85 is also Andar1's value in Entrada, the x used when the game starts straight
        // in Andar1.
        Porta("Porta Andar1", -40, "SalaAula1", "Andar1", -85);
    }

    static void Andar1()
    {
        Jogador(-100, 100);
        Porta("Porta SalaAula1", -85, "Andar1", "SalaAula1", -40);
        var final = Comp<BrunoPrimeiroAndar>("Bruno no andar", -70);
        final.ds = 3;
        final.teclaEs = Tecla("Bruno no andar", out final.E);
        Falas(final, 4, "Estudante", "Bruno");
        var bruno = Comp<Bruno>("Bruno", -58);
        bruno.ds = 3;
        Tecla("Bruno", out bruno.E);
        bruno.Bruninho = bruno.gameObject;
        // tela must already hold this scene's overlay, which is why Jogador runs at the top of
        // Andar1.
        bruno.transita = tela;
        bruno.preto = new Color(0, 0, 0, 0);
        bruno.speedTransita = 3;
        Falas(bruno, 9, "Estudante", "Bruno");
        // The last argument becomes QualoQuadro; the two boards pass 2 and 7, both inside the
        // eight sprites Aviso 0 to Aviso 7 that Aviso builds.
        Porta("Quadro de avisos", -45, "Andar1", "Aviso1", -45, 2);
        Porta("Porta Biblioteca", -35, "Andar1", "Biblioteca", -30);
        Armario(12);
        Guarda(-15, 55);
        Porta("Porta SalaDiretor", 20, "Andar1", "SalaDiretor", -20);
        Porta("Escada Andar2", 85, "Andar1", "Andar2", -85);
    }

    static void Andar2()
    {
        Jogador(-100, 100);
        // posTroca 85 is the x of Andar1's Escada Andar2, and that stair sends back -85, this
        // stair's x, so each stair leads onto the other.
        Porta("Escada Andar1", -85, "Andar2", "Andar1", 85);
        Porta("Quadro de avisos", -65, "Andar2", "Aviso2", -65, 7);
        Porta("Porta SalaAula2", -45, "Andar2", "SalaAula2", -40);
        Armario(15);
        Guarda(-15, 50);
        Porta("Porta SalaProfessor", 80, "Andar2", "SalaProfessor", 70);
    }

    static void Biblioteca()
    {
        Jogador(-100, -20);
        var bibliotecaria = Comp<Bibliotecaria>("Bibliotecaria", -55);
        bibliotecaria.ds = 3;
        bibliotecaria.Missao = Obj("Estante", -86);
        bibliotecaria.Teclinhe = Tecla("Bibliotecaria", out bibliotecaria.E);
        bibliotecaria.TEclinheTask = Tecla("Estante", out bibliotecaria.ETask);
        Falas(bibliotecaria, 7, "Estudante", "Bibliotecaria");
        Comp<MudaCenario>("MudaCenario").Cenario = Obj("Livros no chao", -80);
        Porta("Porta Andar1", -30, "Biblioteca", "Andar1", -35);
    }

    static void OrganizaLivro()
    {
        var jogo = Comp<OrganizaLivro>("OrganizaLivro");
        // Books and title sprites share an index; the extra Lugar vazio makes NomesLivros six
        // long, with its last entry at index 5.
        for (int i = 0; i < 5; i++)
        {
            jogo.livros.Add(Obj("Livro " + i));
            jogo.NomesLivros.Add(Spr("Nome do livro " + i));
        }
        jogo.NomesLivros.Add(Spr("Lugar vazio"));
        jogo.maozona = Obj("Mao");
        jogo.maozona.AddComponent<SpriteRenderer>();
        jogo.correto = Obj("Correto", ativo: false);
        jogo.nerrado = Obj("Errado", ativo: false);
        jogo.AS = Obj("Teclas A D");
        jogo.Ez = Obj("Tecla E");
        jogo.mensagem = Texto("Mensagem");
    }

    static void SalaAula2()
    {
        Jogador(-100, -20);
        var aluno = Comp<AjudaAluno>("Aluno", -70);
        aluno.ds = 3;
        aluno.TeclinhaE = Tecla("Aluno", out aluno.E);
        Falas(aluno, 7, "Estudante", "Aluno");
        Porta("Porta Andar2", -40, "SalaAula2", "Andar2", -45);
    }

    static void AjudaAluno()
    {
        var prova = Comp<AjudandoAlunoCod2>("Prova");
        for (int i = 0; i < 25; i++)
        {
            // Answer i sits at (i % 4, -i): i = 5 gives (1, -5), so x cycles 0 to 3 while y drops
            // one per answer.
            prova.PosicaoBola.Add(Obj("Alternativa " + i, i % 4, -i));
        }
        prova.bolinha = Obj("Marcador");
        prova.Lista2 = Obj("Pagina 2", ativo: false);
        prova.Lista3 = Obj("Pagina 3", ativo: false);
        prova.bola1 = Obj("Resposta 1");
        prova.bola2 = Obj("Resposta 2");
        prova.bola3 = Obj("Resposta 3");
        prova.Certinho = Obj("Certo", ativo: false);
        prova.Erradinho = Obj("Errado", ativo: false);
        prova.WSS = Obj("Teclas W S");
        prova.EEE = Obj("Tecla E");
        prova.Errado = Texto("Mensagem");
    }

    static void SalaProfessor()
    {
        Jogador(0, 80);
        var cadeado = Comp<Cadeado>("Cadeado", 43);
        cadeado.ds = 3;
        cadeado.TeclE = Tecla("Cadeado", out cadeado.E);
        cadeado.armariotrancado = Obj("Armario trancado", 43);
        Porta("Porta Andar2", 70, "SalaProfessor", "Andar2", 80);
    }

    static void DestrancaCadeado()
    {
        var cadeado = Comp<DestrancaCadeado>("Seta");
        cadeado.S1 = Texto("Digito 1");
        cadeado.S2 = Texto("Digito 2");
        cadeado.S3 = Texto("Digito 3");
        cadeado.S4 = Texto("Digito 4");
        cadeado.mensagem = Texto("Mensagem");
        cadeado.CadeadoAberto = Obj("Cadeado aberto");
        cadeado.ArmarioAberto = Obj("Armario aberto", ativo: false);
        cadeado.Fita = Obj("Fita", ativo: false);
        cadeado.seta2 = Obj("Seta 2");
        cadeado.TeclaWS = Obj("Teclas W S");
        cadeado.TeclaAD = Obj("Teclas A D");
        cadeado.coli = Obj("Dica da senha");
        // Numeros[d] is the sprite named for digit d, 0 to 9.
        for (int i = 0; i < 10; i++)
        {
            cadeado.Numeros.Add(Spr(i.ToString()));
        }
        // Wheels are added from 4 down to 1, so Imgtroca[0] is Roda 4 at (2, 4) and Imgtroca[3] is
        // Roda 1 at (2, 1); 4 - roda is the index of the wheel just added.
        for (int roda = 4; roda > 0; roda--)
        {
            cadeado.Imgtroca.Add(Obj("Roda " + roda, 2, roda));
            cadeado.Imgtroca[4 - roda].AddComponent<SpriteRenderer>();
        }
    }

    static void SalaDiretor()
    {
        Jogador(-30, 30);
        // Added after Jogador, so jogador already holds this scene's student.
        jogador.AddComponent<PlayerSalaDiretor>();
        var sala = Comp<SalaDiretor>("SalaDiretor");
        sala.diretor = Obj("Diretor", 10.9f);
        sala.animator = sala.diretor.AddComponent<Animator>();
        sala.quadro = Obj("Quadro", 14);
        sala.mesa = Obj("Mesa", -3);
        sala.mesa2 = Obj("Mesa 2", 8);
        sala.livros = Obj("Livros", -12);
        sala.Equadro = Tecla("Quadro", out sala.E);
        sala.Sp1 = Tecla("Livros", out sala.Sl);
        sala.Sm1 = Tecla("Mesa", out sala.Sm);
        sala.Sm22 = Tecla("Mesa 2", out sala.Sm2);
        sala.tempo = Texto("Contador");
        sala.Escondase = Obj("Esconda-se", ativo: false);
        Falas(sala, 1, "Estudante", "Diretor");
        // posTroca 20 is the x of Andar1's door to this room, and that door sends the student here
        // at -20, this door's x and SalaDiretor's Entrada.
        Porta("Porta Andar1", -20, "SalaDiretor", "Andar1", 20);
    }

    static void Aviso(string volta)
    {
        var quadro = Comp<QuadroAvisos>("QuadroAvisos");
        quadro.CenaParaVoltar = volta;
        for (int i = 0; i < 8; i++)
        {
            quadro.Avisos.Add(Spr("Aviso " + i));
        }
        quadro.imagemdosavisos = Obj("Aviso");
        quadro.mainimg = quadro.imagemdosavisos.AddComponent<SpriteRenderer>();
    }

    /// <summary>The student, the camera between the room's two edges, the pause menu and the screen overlays.</summary>
    static void Jogador(float fundoEsquerdo, float fundoDireito)
    {
        var player = Comp<Player>("Player");
        // Kept before anything else so that Armario, Guarda and SalaDiretor can give this same
        // object to their scripts.
        jogador = player.gameObject;
        player.Mudar = jogador.AddComponent<SpriteRenderer>();
        player.animacao = jogador.AddComponent<Animator>();
        player.speed = 10;
        // Player starts the overlay's colour at alpha 1, while Porta, Armario and Bruno set alpha
        // 0.
        tela = Comp<Image>("Tela de transicao");
        player.transita = tela;
        player.preto = new Color(0, 0, 0, 1);
        player.speedTransita = 2;
        player.Ganhamo = Obj("Ganhamo", ativo: false);
        player.Intparapause = 1;
        player.CoisasFeitas = Obj("Pausa", ativo: false);
        // Render parents each renderer under its panel, so hiding Pausa or Lista de tarefas also
        // hides these through activeInHierarchy.
        player.RenderCora = Render("Coracoes", player.CoisasFeitas);
        player.Feitonao = Render("Feito nao", player.CoisasFeitas);
        player.PreBruno = Obj("Lista antes do Bruno", ativo: false);
        player.PosBruno = Obj("Lista de tarefas", ativo: false);
        player.Livros = Render("Tarefa livros", player.PosBruno);
        player.Quadro = Render("Tarefa quadro", player.PosBruno);
        player.Cadeado = Render("Tarefa cadeado", player.PosBruno);
        player.Prova = Render("Tarefa prova", player.PosBruno);
        player.ConfirmaVoltaMenu = Obj("Confirma volta ao menu", ativo: false);
        player.Cfg = Obj("Configuracoes", ativo: false);
        for (int i = 0; i < 4; i++)
        {
            // 3 - i is worked out before the string join, so index 0 holds "3 coracoes" and index
            // 3 "0 coracoes"; i = 1 gives "2 coracoes".
            player.SpritesCoracao.Add(Spr(3 - i + " coracoes"));
        }
        player.SpriteNaoLivros = Spr("livros por fazer");
        player.SpriteSimLivros = Spr("livros feito");
        player.SpriteNaoQuadro = Spr("quadro por fazer");
        player.SpriteSimQuadro = Spr("quadro feito");
        player.SpriteNaoCadeado = Spr("cadeado por fazer");
        player.SpriteSimCadeado = Spr("cadeado feito");
        player.SpriteNaoProva = Spr("prova por fazer");
        player.SpriteSimProva = Spr("prova feito");

        var camera = Comp<Camera>("Camera");
        var segue = camera.gameObject.AddComponent<Camerazinha>();
        segue.FundoEsq = Obj("Fundo esquerdo", fundoEsquerdo);
        segue.FundDireita = Obj("Fundo direito", fundoDireito);
        segue.Ajuste = 3.89f;
        Comp<BotaoPause>("BotaoPause");

        painel = Obj("Dialogo", ativo: false);
        fala = Texto("Fala", painel);
        nome = Texto("Nome", painel);
        // The photo is an Image, so it is made with Comp and parented by hand, as Texto does for
        // the two Text fields.
        foto = Comp<Image>("Foto");
        foto.gameObject.parent = painel;
    }

    /// <summary>The scene's dialogue box, the two speakers and an empty line for each that Start fills.</summary>
    static void Falas(dynamic npc, int linhas, string n1, string n2)
    {
        // npc is dynamic, so each field is bound by name when this runs; a speaker class lacking
        // one of them throws RuntimeBinderException during the build.
        npc.ctrlDlg = painel;
        npc.dialogo = fala;
        npc.nome = nome;
        npc.fotinha = foto;
        npc.n2 = n2;
        npc.f2 = Spr(n2);
        npc.f1 = Spr(n1);
        // global:: names the Guarda class, since inside Cenas plain Guarda means the method below;
        // the guard gets no n1, every other speaker does.
        if (npc is not global::Guarda)
        {
            npc.n1 = n1;
        }
        npc.speed = 0.02f;
        // Entries start null; the count sets how many lines that speaker has.
        npc.hey = new string[linhas];
    }

    static void Porta(string nomePorta, float x, string cenaAtual, string cenaTroca, float posTroca, int quadro = -1)
    {
        var porta = Comp<Porta>(nomePorta, x);
        porta.transita = tela;
        porta.preto = new Color(0, 0, 0, 0);
        porta.speedTransita = 10;
        porta.TeclaE = Tecla(nomePorta, out porta.E);
        porta.distancia = 3;
        porta.cenaAtual = cenaAtual;
        porta.cenaTroca = cenaTroca;
        porta.posTroca = posTroca;
        // Ordinary doors keep the default -1; only the two notice boards pass a number.
        porta.QualoQuadro = quadro;
        porta.QualCenaVoltar = cenaAtual;
    }

    static void Armario(float x)
    {
        var armario = Comp<Armario>("Armario", x);
        armario.transita = tela;
        armario.preto = new Color(0, 0, 0, 0);
        armario.speedTransita = 0.1f;
        armario.plaier = jogador;
        // The prompt's Text goes to mensagem here, not to a field named E as for the other
        // scripts.
        armario.teclaS = Tecla("Armario", out armario.mensagem);
    }

    /// <summary>The guard is turned half round about y, so it walks right with direcao -10.</summary>
    static void Guarda(float limiteE, float limiteD)
    {
        var guarda = Comp<Guarda>("Guarda");
        guarda.transform.eulerAngles = new Vector3(0, 180, 0);
        guarda.limiteE = limiteE;
        guarda.limiteD = limiteD;
        guarda.sprite = guarda.gameObject.AddComponent<SpriteRenderer>();
        guarda.AnimGuarda = guarda.gameObject.AddComponent<Animator>();
        guarda.luz = Obj("Lanterna");
        guarda.SpriteLuz = guarda.luz.AddComponent<SpriteRenderer>();
        guarda.estudante = jogador;
        // 17 positions per facing: x = i - 8 runs -8 to 8, y is 1 for Lugarlanterna and -1 for
        // Lugarlanterna2; i = 0 gives (-8, 1) and (-8, -1).
        for (int i = 0; i < 17; i++)
        {
            guarda.Lugarlanterna.Add(Obj("Luz " + i, i - 8, 1));
            guarda.Lugarlanterna2.Add(Obj("Luz virada " + i, i - 8, -1));
        }
        Falas(guarda, 3, "Estudante", "Guarda");
    }

    /// <summary>A key prompt: an object shown near something, holding the text that names the key.</summary>
    static GameObject Tecla(string dono, out Text texto)
    {
        // The prompt is named after its owner, as in "Porta Andar1: tecla", and starts hidden.
        var tecla = Obj(dono + ": tecla", ativo: false);
        texto = tecla.AddComponent<Text>();
        return tecla;
    }

    static GameObject Obj(string nomeObjeto, float x = 0, float y = 0, bool ativo = true)
    {
        // The constructor registers the object in Engine.Objects, so it joins the scene being
        // built.
        var objeto = new GameObject(nomeObjeto);
        objeto.transform.position = new Vector3(x, y, 0);
        // An object made inactive here gets no Awake at load and no Start until something
        // activates it.
        objeto.SetActive(ativo);
        return objeto;
    }

    /// <summary>
    /// The new() constraint matches AddComponent, which constructs the component itself.
    /// </summary>
    static T Comp<T>(string nomeObjeto, float x = 0, float y = 0) where T : Component, new() =>
        Obj(nomeObjeto, x, y).AddComponent<T>();

    static Text Texto(string nomeObjeto, GameObject pai = null)
    {
        var texto = Comp<Text>(nomeObjeto);
        texto.gameObject.parent = pai;
        return texto;
    }

    static SpriteRenderer Render(string nomeObjeto, GameObject pai)
    {
        var render = Comp<SpriteRenderer>(nomeObjeto);
        render.gameObject.parent = pai;
        return render;
    }

    /// <summary>
    /// A sprite is only its name here; the printed screen tells sprites apart by that name.
    /// </summary>
    static Sprite Spr(string nomeSprite) => new Sprite { name = nomeSprite };
}
